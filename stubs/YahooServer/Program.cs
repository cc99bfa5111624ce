// Stand-in for Yahoo Finance: serves the quote, chart and legacy CSV addresses that the provider asks for,
// computed from a CSV of bars (symbol,epoch seconds,open,high,low,close,volume), on localhost only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace YahooServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Start(args[0], int.Parse(args[1]));
            Console.WriteLine("Yahoo stand-in serving {0} on http://localhost:{1}/", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static void Start(string file, int port)
        {
            Dictionary<string, string[][]> bars = File.ReadAllLines(file).Where(line => line.Length > 0).Select(line => line.Split(','))
                .GroupBy(fields => fields[0]).ToDictionary(group => group.Key, group => group.ToArray());
            Dictionary<string, int> next = new Dictionary<string, int>();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    string body = Answer(context.Request.RawUrl, bars, next);
                    context.Response.StatusCode = body == null ? 404 : 200;
                    byte[] bytes = Encoding.UTF8.GetBytes(body ?? "Not found");
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        static string Answer(string url, Dictionary<string, string[][]> bars, Dictionary<string, int> next)
        {
            string[] path = url.Split('?')[0].Split('/');
            string[][] symbolBars;
            if (url.StartsWith("/v7/finance/quote?symbols="))
            {
                List<string> quotes = new List<string>();
                foreach (string symbol in Uri.UnescapeDataString(url.Substring(26)).Split(',').Where(bars.ContainsKey))
                {
                    int index;
                    next.TryGetValue(symbol, out index);
                    next[symbol] = index + 1;
                    // Each request for a symbol returns its next row of the file and then stays on
                    // the last one, so repeated polls replay the bars. Yahoo instead returns its
                    // current quote.
                    string[] bar = bars[symbol][Math.Min(index, bars[symbol].Length - 1)];
                    quotes.Add(string.Format("{{\"symbol\":\"{0}\",\"regularMarketTime\":{1},\"regularMarketPrice\":{2},\"regularMarketVolume\":{3}}}",
                        symbol, Number(bar[1]), Number(bar[5]), Number(bar[6])));
                }
                return "{\"quoteResponse\":{\"result\":[" + string.Join(",", quotes) + "]}}";
            }
            if (url.StartsWith("/v8/finance/chart/") && bars.TryGetValue(path[4], out symbolBars))
            {
                // The interval and range in the query are ignored, so every row of the symbol is
                // returned, whereas Yahoo cuts the series by them.
                Func<int, string> column = i => "[" + string.Join(",", symbolBars.Select(bar => Number(bar[i]))) + "]";
                return "{\"chart\":{\"result\":[{\"timestamp\":" + column(1) + ",\"indicators\":{\"quote\":[{\"open\":" + column(2) + ",\"high\":" + column(3)
                    + ",\"low\":" + column(4) + ",\"close\":" + column(5) + ",\"volume\":" + column(6) + "}]}}]}}";
            }
            if (url.StartsWith("/instrument/1.0/") && url.EndsWith("/chartdata;type=quote;range=1d/csv") && bars.TryGetValue(path[3], out symbolBars))
            {
                return "gmtoffset:-18000\n" + string.Join("\n", symbolBars.Select(bar => string.Join(",", bar[1], bar[5], bar[3], bar[4], bar[2], bar[6]))) + "\n";
            }
            return null;
        }

        static string Number(string value)
        {
            return value.Length == 0 ? "null" : value;
        }
    }
}
