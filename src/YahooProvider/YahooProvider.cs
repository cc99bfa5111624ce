/*
 * Feeds streaming quotes and minute-bar history from HTTP JSON endpoints into the host through
 * ICallDataProvider, and reports that it does not trade. Initialize must run first: it stores the
 * callback and hooks the poll timer, which Connect starts. RequestMarketData and CancelMarketData
 * add and remove symbols in lastTicks. Each timer tick snapshots those symbols and downloads
 * quotes in batches, and OnQuotesDownloaded turns new trades into tick callbacks. Every so many
 * ticks per symbol, and whenever Backfill is called, BackfillThread fetches bars on a pool thread
 * and trims them to the last streamed tick time. lastTicks and its per-symbol state are shared
 * across these threads and guarded by locking on the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Timers;
using System.Linq;
using QualaTra.Interfaces; 
using System.Globalization;
using LitJson;

namespace YahooProvider
{
	public class YahooProvider : IDataProvider
	{
		/// <summary>
		/// Null until Initialize runs; the timer, download and backfill paths all call through it.
		/// </summary>
		private ICallDataProvider callDataProvider; 
		/// <summary>
		/// Subscribed symbols, each with its dedup key, tick counter and last tick time. Keys
		/// compare case-insensitively, so the upper-cased symbol in BackfillThread still finds an
		/// entry added in any case. Locking this dictionary guards both the map and the
		/// YahooLastTick objects it holds.
		/// </summary>
		private Dictionary<string, YahooLastTick> lastTicks = new Dictionary<string, YahooLastTick>(StringComparer.InvariantCultureIgnoreCase); 
		/// <summary>
		/// Polls every 4000 ms once Connect starts it; its Enabled state is what IsConnected
		/// reports.
		/// </summary>
		private System.Timers.Timer pollTimer = new System.Timers.Timer(4000); 
	
		public void Initialize(ICallDataProvider icall)
		{
			callDataProvider = icall;
			icall.SetSetting(Guard.Text(-1041409566), true);
			icall.SetSetting(Guard.Text(-1041409650), 60);
			icall.SetSetting(Guard.Text(-1041409606), true);
			icall.SetSetting(Guard.Text(-1041409623), true);
			icall.SetSetting(Guard.Text(-1041409704), 1);
			icall.SetSetting(Guard.Text(-1041409722), 1);
			// The setting added here with a default of 50 is read back in OnQuotesDownloaded as
			// backfillEvery.
			icall.AddSetting(Guard.Text(-1041409684), 50, Guard.Text(-1041409775));
			pollTimer.Elapsed += OnPollTimerElapsed;
		}
		/// <summary>
		/// Ticks and backfill bars are both built from seconds since 1970 and are reported as UTC.
		/// </summary>
		public DateType GetTickDateType()
		{
			return DateType.UTC;
		}
		public DateType GetBackfillDateType()
		{
			return DateType.UTC;
		}
		private void OnPollTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			string[] symbols = null;
			// Copies the keys under the lock, so the downloads below run without blocking
			// subscription changes.
			lock (lastTicks)
			{
				symbols = new string[lastTicks.Count];
				lastTicks.Keys.CopyTo(symbols, 0);
			}
            if (symbols == null || symbols.Length == 0) 
            {
                return; 
            }
			// Splits the symbols into requests of at most 150. For example, 320 symbols give
			// Math.Ceiling(2.13) = 3 batches of 150, 150 and 20, and index carries on across the
			// batches.
			int batchSize = 150;
			int batchCount = (int)Math.Ceiling((double)symbols.Length / batchSize);
			int index = 0;
			for (int batch = 0; batch < batchCount; batch++)
			{
				string symbolList = string.Empty;
				for (int i = 0; i < batchSize && index < symbols.Length; i++)
				{
					// Each symbol is followed by the separator, so the list also ends with one.
					symbolList = symbolList + symbols[index] + Guard.Text(-1041409846);
					index++;
				}
				string url = Guard.Text(-1041409854) + symbolList + Guard.Text(-1041409971);
				// Each batch gets its own WebClient and completes on its own in
				// OnQuotesDownloaded, so batches may finish in any order and overlap the next
				// timer tick.
				WebClient client = new WebClient();
				client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(OnQuotesDownloaded);
				client.DownloadStringAsync(new Uri(url));
			}
		}
		private void OnQuotesDownloaded(object sender, DownloadStringCompletedEventArgs e)
		{
			// Detaches from the client that raised the event; that client is not used again.
			WebClient wc = (WebClient)sender; 
			wc.DownloadStringCompleted -= new DownloadStringCompletedEventHandler(OnQuotesDownloaded); 
            // A failed download drops this batch without notice; the next timer tick requests the
            // same symbols again.
            if (e.Error != null)
            {
                return; 
            }
			// Ticks are collected under the lock and dispatched after it is released, so host
			// callbacks never run while lastTicks is held.
			List<TickPriceVolume> ticks = new List<TickPriceVolume>();
			lock (lastTicks)
			{
				// Read on each download, so a changed setting takes effect on the next batch.
				int backfillEvery = (int)callDataProvider.GetSetting(Guard.Text(-1041409684));
				// Makes culture-sensitive text conversion on this thread match the
				// invariant-culture parsing below.
				Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
				try
				{
					JsonData root = JsonMapper.ToObject(e.Result);
					DateTime epoch = new DateTime(1970, 1, 1);
					// The quote array sits two levels down in the response. A missing key throws
					// into the outer catch, which yields no ticks for the batch.
					JsonData results = root[Guard.Text(-1041409032)][Guard.Text(-1041409052)];
					for (int i = 0; i < results.Count; i++)
					{
						JsonData quote = results[i];
						int timestamp;
						// Quotes whose timestamp isn't an integer are skipped.
						if (int.TryParse(Convert.ToString(quote[Guard.Text(-1041409127)]), out timestamp))
						{
							try
							{
								// The returned symbol, with a fixed substring removed, is the
								// lookup key. Missing price or volume become empty text, which
								// later fails to parse.
								string symbol = quote[Guard.Text(-1041409151)].ToString().Replace(Guard.Text(-1041409098), string.Empty);
								string priceText = quote[Guard.Text(-1041409106)] == null ? string.Empty : quote[Guard.Text(-1041409106)].ToString();
								string volumeText = quote[Guard.Text(-1041409193)] == null ? string.Empty : quote[Guard.Text(-1041409193)].ToString();
								DateTime date = epoch.AddSeconds(timestamp);
								// Quotes for symbols that are no longer subscribed are ignored.
								if (lastTicks.ContainsKey(symbol))
								{
									YahooLastTick lastTick = lastTicks[symbol];
									// Price plus timestamp identifies a trade. If the key matches
									// the previous one, the quote is unchanged since the last poll
									// and is skipped.
									string tradeKey = priceText + Guard.Text(-1041409159) + timestamp;
									if (tradeKey == lastTick.lastTrade)
									{
										continue;
									}
									// The key is stored before the price is parsed, so an
									// unparsable quote is not tried again on the next poll either.
									lastTick.lastTrade = tradeKey;
									double price;
									if (double.TryParse(priceText, NumberStyles.Any, CultureInfo.InvariantCulture, out price))
									{
										double volume;
										// An unparsable volume leaves volume at 0 instead of
										// dropping the tick.
										double.TryParse(volumeText, NumberStyles.Any, CultureInfo.InvariantCulture, out volume);
										lastTick.ticks++;
										bool requestBackfill = false;
										// With backfillEvery at 50, the counter reaches 51 on the
										// 51st accepted trade. It then resets to 0 and flags that
										// tick to trigger a backfill.
										if (lastTick.ticks > backfillEvery)
										{
											lastTick.ticks = 0;
											requestBackfill = true;
										}
										// Adds 1 ms to the timestamp and stores the result as
										// lastDate, which BackfillThread uses as the upper bound
										// for the bars it keeps.
										date = date.AddMilliseconds(1.0);
										lastTick.lastDate = date;
										ticks.Add(new TickPriceVolume(symbol, date, price, volume, requestBackfill));
									}
								}
							}
							catch
							{
							}
						}
					}
				}
				catch
				{
				}
			}
			for (int i = 0; i < ticks.Count; i++)
			{
				TickPriceVolume tick = ticks[i];
				// A zero price is neither sent nor allowed to trigger a backfill.
				if (tick.price != 0.0)
				{
					callDataProvider.CallTickPriceVolume(tick.symbol, tick.date, 0, tick.price, tick.volume);
					if (tick.requestBackfill)
					{
						// Builds a minimal SymbolInfo and passes the host's original symbol as the
						// request id; DateTime.Now and the zeros don't change what BackfillThread
						// downloads.
						Backfill(new SymbolInfo(tick.symbol, tick.symbol, 0, string.Empty, string.Empty, string.Empty, 0.0, 0.01, string.Empty), callDataProvider.GetOriginalSymbol(tick.symbol), DateTime.Now, 0, 0);
					}
				}
			}
		}
		/// <summary>
		/// Decides from calendar rules alone whether a local Eastern time falls in daylight saving
		/// time. For 2006 and earlier the period runs from the first Sunday of April to the last
		/// Sunday of October. From 2007 it runs from the second Sunday of March to the first Sunday
		/// of November. dt.Kind is ignored.
		/// </summary>
		public static bool IsEasternDaylightTime(DateTime dt)
		{
			if (dt.Year <= 2006)
			{
				if (dt.Month <= 3 || dt.Month >= 11)
				{
					return false;
				}
				if (dt.Month >= 5 && dt.Month <= 9)
				{
					return true;
				}
				if (dt.Month == 4)
				{
					// Finds the first Sunday of April; in 2006, April 1 was a Saturday, so i = 2.
					int i = 1;
					while (new DateTime(dt.Year, dt.Month, i).DayOfWeek != DayOfWeek.Sunday)
					{
						i++;
					}
					if (dt.Day < i)
					{
						return false;
					}
					if (dt.Day > i)
					{
						return true;
					}
					// On the switch day, hours before 2 are standard time and hours from 3 on are
					// daylight time; hour 2 returns false.
					if (dt.Hour < 2)
					{
						return false;
					}
					if (dt.Hour >= 3)
					{
						return true;
					}
					return false;
				}
				else
				{
					// Only October reaches here; the loop keeps the last Sunday seen across all 31
					// days.
					int lastSunday = 1;
					for (int j = 1; j <= 31; j++)
					{
						DateTime datetime = new DateTime(dt.Year, dt.Month, j);
						if (datetime.DayOfWeek == DayOfWeek.Sunday)
						{
							lastSunday = j;
						}
					}
					if (dt.Day < lastSunday)
					{
						return true;
					}
					if (dt.Day > lastSunday)
					{
						return false;
					}
					// On the last Sunday, only hours before 1 still count as daylight time.
					if (dt.Hour < 1)
					{
						return true;
					}
					return false;
				}
			}
			else
			{
				if (dt.Month <= 2 || dt.Month >= 12)
				{
					return false;
				}
				if (dt.Month >= 4 && dt.Month <= 10)
				{
					return true;
				}
				if (dt.Month == 3)
				{
					// Stops at the second Sunday. For March 2024 the Sundays are the 3rd and 10th,
					// so secondSunday = 10; 10 March at 02:30 returns false and 03:00 returns
					// true.
					int sundays = 0;
					int secondSunday = 1;
					for (int k = 1; k <= 31; k++)
					{
						DateTime datetime2 = new DateTime(dt.Year, dt.Month, k);
						if (datetime2.DayOfWeek == DayOfWeek.Sunday)
						{
							secondSunday = k;
							sundays++;
							if (sundays == 2)
							{
								break;
							}
						}
					}
					if (dt.Day < secondSunday)
					{
						return false;
					}
					if (dt.Day > secondSunday)
					{
						return true;
					}
					if (dt.Hour < 2)
					{
						return false;
					}
					if (dt.Hour >= 3)
					{
						return true;
					}
					return false;
				}
				else
				{
					// Only November reaches here; the loop finds its first Sunday, on which only
					// hours before 1 count as daylight time.
					int firstSunday = 1;
					while (new DateTime(dt.Year, dt.Month, firstSunday).DayOfWeek != DayOfWeek.Sunday)
					{
						firstSunday++;
					}
					if (dt.Day < firstSunday)
					{
						return true;
					}
					if (dt.Day > firstSunday)
					{
						return false;
					}
					if (dt.Hour < 1)
					{
						return true;
					}
					return false;
				}
			}
		}
		/// <summary>
		/// Starts polling and reports connected at once, without contacting the server; the action
		/// argument is not used.
		/// </summary>
		public void Connect(QualaTra.Interfaces.ConnectEvent action)
		{
			pollTimer.Start();
			callDataProvider.CallConnectedEvent();
		}
		/// <summary>
		/// Stopping the timer ends polling, but downloads already in flight still complete and
		/// deliver ticks.
		/// </summary>
		public void Disconnect()
		{
			pollTimer.Stop();
			callDataProvider.CallDisconnectedEvent();
		}
		public bool IsConnected()
		{
			return pollTimer.Enabled;
		}
		/// <summary>
		/// Stops and releases the timer; subscriptions in lastTicks are left as they are.
		/// </summary>
		public void Dispose(bool isClosingApp)
		{
			if (pollTimer != null)
			{
				pollTimer.Stop();
				pollTimer.Dispose();
			}
		}
		
        /// <summary>
        /// Subscribes a symbol with an empty trade key, a zero count and DateTime.MinValue as its
        /// last date. The symbol doubles as the returned request id, and a repeat request leaves
        /// existing state alone.
        /// </summary>
        public string RequestMarketData(SymbolInfo symbolInfo)
		{
            string symbol = symbolInfo.Symbol;
			lock (lastTicks)
			{
				if (!lastTicks.ContainsKey(symbol))
				{
					lastTicks.Add(symbol, new YahooLastTick(string.Empty, 0, DateTime.MinValue));
				}
			}
			return symbol;
		}
		/// <summary>
		/// Removes the subscription whatever the id. Later downloads that still return this symbol
		/// are then ignored.
		/// </summary>
		public void CancelMarketData(string id, SymbolInfo symbolInfo)
		{
            string symbol = symbolInfo.Symbol;
			lock (lastTicks)
			{
				if (lastTicks.ContainsKey(symbol))
				{
					lastTicks.Remove(symbol);
				}
			}
		}

        /// <summary>
        /// Queues the download on the thread pool so the caller isn't blocked; only symbol.Symbol
        /// and id are passed on.
        /// </summary>
        public void Backfill(SymbolInfo symbol, string id, DateTime date, int durationMinutes, int timeframe)
		{
			ThreadPool.QueueUserWorkItem(new WaitCallback(BackfillThread), new KeyValuePair<string, string>(symbol.Symbol, id));
		}
		
		public void BackfillThread(object obj)
		{
			// Expects the (symbol, id) pair queued by Backfill.
			KeyValuePair<string, string> request = (KeyValuePair<string, string>)obj;
			string symbol = request.Key;
			string id = request.Value;
			try
			{
				symbol = symbol.ToUpperInvariant();
				string url = Guard.Text(-1041409167) + symbol + Guard.Text(-1041409222);
				WebClient client = new WebClient();
				string response = client.DownloadString(url);
				if (response != null)
				{
					// MaxValue means no tick has arrived yet, so every bar is kept. Once ticks
					// flow, bars later than the last tick time are dropped so history doesn't
					// overlap streamed ticks.
					DateTime lastTickTime = DateTime.MaxValue;
					lock (lastTicks)
					{
						YahooLastTick lastTick;
                        if (lastTicks.TryGetValue(symbol, out lastTick) && lastTick.lastDate != DateTime.MinValue)
						{
							lastTickTime = lastTick.lastDate;
						}
					}
					YahooBackfill yahooBackfill = new YahooBackfill(symbol, id, 60);

                    Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture; 
                    JsonData data = JsonMapper.ToObject(response); 
                    DateTime time1970 = new DateTime(1970,1,1); 
                    // Takes the first result, its first quote block, and the parallel timestamp
                    // and OHLCV arrays. A missing key throws into the catch below and is logged.
                    JsonData json = data[Guard.Text(-1041409408)][Guard.Text(-1041409052)][0]; 
                    JsonData quotesData = json[Guard.Text(-1041409356)][Guard.Text(-1041409371)][0]; 
                    JsonData timestampsData = json[Guard.Text(-1041409447)]; 
                    JsonData closeData = quotesData[Guard.Text(-1041409463)]; 
                    JsonData openData = quotesData[Guard.Text(-1041409411)]; 
                    JsonData highData = quotesData[Guard.Text(-1041409424)]; 
                    JsonData lowData = quotesData[Guard.Text(-1041409429)]; 
                    JsonData volumeData = quotesData[Guard.Text(-1041409507)];

                    // The arrays are indexed in step with closeData. A bar is kept only if all
                    // five values parse, so a null entry, which becomes empty text, drops the
                    // whole bar.
                    for (int i = 0; i < closeData.Count; i++)
                    {
                        int timestamp; 
                        if (int.TryParse(timestampsData[i].ToString(), out timestamp))
                        {
                            try
                            {
                                string volume = volumeData[i] == null ? string.Empty : volumeData[i].ToString();
                                string low = lowData[i] == null ? string.Empty : lowData[i].ToString();
                                string high = highData[i] == null ? string.Empty : highData[i].ToString();
                                string close = closeData[i] == null ? string.Empty : closeData[i].ToString();
                                string open = openData[i] == null ? string.Empty : openData[i].ToString();
                                DateTime date = time1970.AddSeconds(timestamp);

                                double parsedClose, parsedHigh, parsedLow, parsedOpen, parsedVolume; 
                                if (double.TryParse(close, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedClose) && 
                                    double.TryParse(high, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedHigh) && 
                                    double.TryParse(low, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedLow) && 
                                    double.TryParse(open, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedOpen) && 
                                    double.TryParse(volume, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedVolume) && 
                                    date <= lastTickTime)
                                {
                                    yahooBackfill.Date.Add(date);
                                    yahooBackfill.Close.Add(parsedClose);
                                    yahooBackfill.High.Add(parsedHigh);
                                    yahooBackfill.Low.Add(parsedLow);
                                    yahooBackfill.Open.Add(parsedOpen);
                                    yahooBackfill.Volume.Add(parsedVolume);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
					// Nothing is reported if no bar survived.
					if (yahooBackfill.Date.Count > 0)
					{
						callDataProvider.CallBackfillCompleted(yahooBackfill);
					}
				}
			}
			catch (Exception ex)
			{
                // Any download or parse failure is logged against the symbol instead of escaping
                // the pool thread.
                callDataProvider.AddLogMessage(symbol, Guard.Text(-1041409518) + ex.Message);
			}
		}
		/// <summary>
		/// Parses a comma-separated response line by line instead of JSON and merges rows that fall
		/// in the same minute into one bar. Otherwise it trims and reports bars the same way
		/// BackfillThread does.
		/// </summary>
		public void BackfillThread_old(object obj)
		{
			KeyValuePair<string, string> request = (KeyValuePair<string, string>)obj;
			string symbol = request.Key;
			string id = request.Value;
			try
			{
				symbol = symbol.ToUpperInvariant();
				string url = Guard.Text(-1041409479) + symbol + Guard.Text(-1041408575);
				WebClient client = new WebClient();
				string response = client.DownloadString(url);
                if (response == null) 
                {
                    return; 
                }
                DateTime lastTickTime = DateTime.MaxValue;
                lock (lastTicks)
                {
                    YahooLastTick lastTick;
                    if (lastTicks.TryGetValue(symbol, out lastTick) && lastTick.lastDate != DateTime.MinValue)
                    {
                        lastTickTime = lastTick.lastDate;
                    }
                }
				YahooBackfill backfill = new YahooBackfill(symbol, id, 60);
				string[] lines = response.Split(new char[]{'\n'});
				DateTime lastBarTime = DateTime.MinValue;
                DateTime time1970 = new DateTime(1970,1,1, 0,0,0,0); 
                DateTime barTime = DateTime.MinValue;
				for (int i = 0; i < lines.Length; i++)
				{
					string[] fields = lines[i].Split(new char[] { ',' });
                    if (fields.Length == 0) 
                    {
                        continue; 
                    }
					// Lines starting with this prefix are header entries and produce no bar.
					if (fields[0].StartsWith(Guard.Text(-1041408614)))
					{
						Convert.ToInt32(fields[0].Split(new char[]{':'})[1], CultureInfo.InvariantCulture);
					}
					else if (fields.Length > 5 && char.IsNumber(fields[0][0]))
					{
						double seconds = Convert.ToInt64(fields[0], CultureInfo.InvariantCulture);
						barTime = time1970.AddSeconds(seconds);
						// Truncates to the minute; rows at 10:00:15 and 10:00:45 both map to
						// 10:00.
						barTime = new DateTime(barTime.Year, barTime.Month, barTime.Day, barTime.Hour, barTime.Minute, 0);
						double close, high, low, open, volume;
                        if (double.TryParse(fields[1], NumberStyles.Any, CultureInfo.InvariantCulture, out close) &&
                            double.TryParse(fields[2], NumberStyles.Any, CultureInfo.InvariantCulture, out high) &&
                            double.TryParse(fields[3], NumberStyles.Any, CultureInfo.InvariantCulture, out low) &&
                            double.TryParse(fields[4], NumberStyles.Any, CultureInfo.InvariantCulture, out open) &&
                            double.TryParse(fields[5], NumberStyles.Any, CultureInfo.InvariantCulture, out volume) &&
                            barTime <= lastTickTime)
                        {
                            // A row in the same minute as the previous bar updates that bar: close
                            // is replaced, high and low widen, volume adds up, and the first open
                            // stays.
                            if (lastBarTime == barTime && backfill.Close.Count > 0) 
                            {
                                int index = backfill.Close.Count - 1; 
                                backfill.Close[index] = close; 
                                backfill.High[index] = Math.Max(backfill.High[index], high);
                                backfill.Low[index] = Math.Min(backfill.Low[index], low); 
                                backfill.Volume[index] += volume; 
                            }
                            else
                            {
                                lastBarTime = barTime;
                                backfill.Date.Add(barTime);
                                backfill.Close.Add(close);
                                backfill.High.Add(high);
                                backfill.Low.Add(low);
                                backfill.Open.Add(open);
                                backfill.Volume.Add(volume);
                            }
                        }
					}
				}
                if (backfill.Date.Count > 0)
                {
                    callDataProvider.CallBackfillCompleted(backfill);
                }
			}
			catch (Exception ex)
			{
				callDataProvider.AddLogMessage(symbol, Guard.Text(-1041409518) + ex.Message);
			}
		}

        /// <summary>
        /// Queued backfills run to completion; this method does nothing.
        /// </summary>
        public void CancelBackfill(SymbolInfo symbol)
        {
        }
		public object GetOrderTypes()
		{
			return null;
		}
		/// <summary>
		/// No trading: SubmitOrder only sets a status message and returns null, and the other order
		/// and depth methods return empty results.
		/// </summary>
		public bool AllowsTrading()
		{
			return false;
		}

        public string SubmitOrder(SymbolInfo symbolInfo, Order order)
		{
            order.OrderStatusMessage = Guard.Text(-1041408861);
			return null;
		}

        public bool ReplaceOrder(string reqID, string orderID, SymbolInfo symbolInfo, Order order)
        {
            return false;
        }

        public void CancelOrder(string id, Order order)
        {
        }

        public string RequestMarketDepth(SymbolInfo symbol)
        {
            return null;
        }

        public void CancelMarketDepth(string id, SymbolInfo symbol)
        {
        }

        public string GetDescription()
		{
			return Guard.Text(-1041408630);
		}
		public ProviderInfo GetProviderInfo()
		{
            return new ProviderInfo()
			{
				HeaderPicture = Resources2.HeaderPicture(),
                HelpLink = Guard.Text(-1041408824)
			};
		}
        /// <summary>
        /// Limits reported to the host: up to 100000 live symbols, and 10 symbols at once for
        /// historical data.
        /// </summary>
        public int GetMaximumNbSymbols()
		{
			return 100000;
		}

        public int GetMaxSymbolAtOneTimeForHistoricalData() 
        {
            return 10;
        }

        public string GetName()
		{
			return Guard.Text(-1041408891);
		}

        /// <summary>
        /// Returns the same text as GetName.
        /// </summary>
        public string GetProviderIdent()
        {
            return Guard.Text(-1041408891); 
        }

		public string GetShortName()
		{
			return Guard.Text(-1041408849);
		}
		
		/// <summary>
		/// Holds one parsed quote so that host callbacks can run after the lock on lastTicks is
		/// released.
		/// </summary>
		public class TickPriceVolume
		{
			public string symbol;
			public DateTime date;
			public double price;
			public double volume;
			public bool requestBackfill;
			public TickPriceVolume(string symbol, DateTime date, double price, double volume, bool requestBackfill)
			{
				this.symbol = symbol;
				this.date = date;
				this.price = price;
				this.volume = volume; 
				this.requestBackfill = requestBackfill;
			}
		}
	}
}
