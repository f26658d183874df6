using System;

/// <summary>The scene's Localization, for code without a reference to AllManage.</summary>
public class StaticLoc
{
	public static Localization Loc { get { return Localization.instance; } }
}
