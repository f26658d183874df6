// Replacement for small helpers of the maker's yuan library: a server-time stopwatch, the
// rank query holder, the string parseInt extension and the holder for a pending money request's answer.
using System;

namespace yuan
{
	public static class YuanExtensions
	{
		/// <summary>`"12".parseInt()`: the text read as a whole number (throws on other text).</summary>
		public static int parseInt(this string text) { return int.Parse(text, System.Globalization.CultureInfo.InvariantCulture); }
	}

	/// <summary>Measures time on the server clock: start at one server time, read the seconds
	/// passed at a later one.</summary>
	public class YuanTimeSpan
	{
		public DateTime StartTime;
		public void TimeStart(DateTime now) { StartTime = now; }
		public int TimeEndtoSeconds(DateTime now) { return (int)(now - StartTime).TotalSeconds; }
	}

	/// <summary>Holder of one request's answer: isUpate is true until the server's response is
	/// stored in opereationResponse.</summary>
	public class YuanBackInfo
	{
		public string Name;
		public bool isUpate;
		public ExitGames.Client.Photon.OperationResponse opereationResponse;
		public YuanBackInfo(string name) { Name = name; }
	}
}

namespace yuan.YuanMemoryDB
{
	/// <summary>A rank query: IsUpdate is true while the server has not answered; myRank is the
	/// rank it answered.</summary>
	public class YuanRank
	{
		public string RankName;
		public bool IsUpdate;
		public int myRank;
		public YuanRank(string rankName) { RankName = rankName; }
	}
}
