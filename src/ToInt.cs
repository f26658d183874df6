using System;

/// <summary>Number text of item costs: StrToInt reads a number (text that is none, such as "", is 0), IntToStr writes one.</summary>
public class ToInt
{
	public static int StrToInt(string str)
	{
		int n;
		return int.TryParse(str, out n) ? n : 0;
	}

	public static string IntToStr(int num)
	{
		return num.ToString();
	}
}
