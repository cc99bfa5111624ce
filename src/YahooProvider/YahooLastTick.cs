/*
 * Bundles a last-trade string, a tick count and a timestamp as public fields, each set by the
 * constructor.
 */
namespace YahooProvider
{
    public class YahooLastTick
    {
        public string lastTrade;
        public int ticks;
        public System.DateTime lastDate;
        
        public YahooLastTick(string lastTrade, int ticks, System.DateTime lastDate)
        {
            this.lastTrade = lastTrade;
            this.ticks = ticks;
            this.lastDate = lastDate;
        }
    }
}
