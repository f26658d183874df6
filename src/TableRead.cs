using System;

/// <summary>The store page whose buy information is asked from the server (GetBuyInfor).</summary>
public class TableRead
{
	public static string strPageName = string.Empty;
}
