/*
 * Maps integer ids to the Yahoo provider's strings: setting names and their description, JSON
 * field names, query fragments, its name and messages, and the three Yahoo addresses. Text looks
 * in the addresses table first and falls back to the general table, so only the addresses can be
 * redirected through YAHOO_URL. Every other id gives its string unchanged.
 */
using System;
using System.Collections.Generic;

// The Yahoo provider's string table: each id stands for one of its strings.
// YAHOO_URL, when set, replaces the scheme and host of the Yahoo addresses.
internal static class Guard
{
	/// <summary>
	/// Kept apart from the other strings so that Text can tell which results may be rewritten.
	/// </summary>
	private static readonly Dictionary<int, string> addresses = new Dictionary<int, string>
	{
		{ -1041409854, "https://query1.finance.yahoo.com/v7/finance/quote?symbols=" },
		{ -1041409167, "https://query1.finance.yahoo.com/v8/finance/chart/" },
		{ -1041409479, "http://chartapi.finance.yahoo.com/instrument/1.0/" }
	};
	private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
	{
		{ -1041409566, "SupportsBackfill" },
		{ -1041409650, "BackfillTimeframe" },
		{ -1041409606, "SupportsRealTime" },
		{ -1041409623, "BackfillOnSubscribe" },
		{ -1041409704, "MaxBackfillDays" },
		{ -1041409722, "DefaultBackfillDays" },
		{ -1041409684, "TicksBetweenBackfills" },
		{ -1041409775, "Number of ticks received between two backfills" },
		{ -1041409846, "," },
		{ -1041409971, "" },
		{ -1041409032, "quoteResponse" },
		{ -1041409052, "result" },
		{ -1041409151, "symbol" },
		{ -1041409127, "regularMarketTime" },
		{ -1041409106, "regularMarketPrice" },
		{ -1041409193, "regularMarketVolume" },
		{ -1041409098, "\"" },
		{ -1041409159, "|" },
		{ -1041409222, "?interval=1m&range=1d" },
		{ -1041409408, "chart" },
		{ -1041409356, "indicators" },
		{ -1041409371, "quote" },
		{ -1041409447, "timestamp" },
		{ -1041409411, "open" },
		{ -1041409424, "high" },
		{ -1041409429, "low" },
		{ -1041409463, "close" },
		{ -1041409507, "volume" },
		{ -1041409518, "Backfill error: " },
		{ -1041408575, "/chartdata;type=quote;range=1d/csv" },
		{ -1041408614, "gmtoffset" },
		{ -1041408891, "Yahoo" },
		{ -1041408849, "YH" },
		{ -1041408630, "Delayed quotes and 1-minute bars from Yahoo Finance" },
		{ -1041408824, "https://help.yahoo.com/kb/finance-for-web" },
		{ -1041408861, "Trading is not supported by the Yahoo provider" }
	};

	/// <summary>
	/// An id found in neither table makes the strings lookup throw KeyNotFoundException.
	/// </summary>
	public static string Text(int id)
	{
		string address;
		if (!addresses.TryGetValue(id, out address))
		{
			return strings[id];
		}
		// The variable is read on each call and not cached, so setting it before a provider makes
		// its requests is enough to redirect them.
		string yahooUrl = Environment.GetEnvironmentVariable("YAHOO_URL");
		return string.IsNullOrEmpty(yahooUrl) ? address : yahooUrl.TrimEnd('/') + new Uri(address).PathAndQuery;
	}
}
