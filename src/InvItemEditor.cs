using System;

/// <summary>The prefix of the item keys kept in PlayerPrefs ("LHstr/name/xingJibean n").</summary>
public class InvItemEditor
{
	public static string LHstr = string.Empty;
}
