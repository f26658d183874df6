using System;

/// <summary>The build's settings: the language the game starts in ("CH", "CR" or "CHT").</summary>
public class AppConfig
{
	public static string AppLanguage = "CH";
}
