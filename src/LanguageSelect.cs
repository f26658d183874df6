/*
 * Applies the configured app language at startup. Each Select method swaps the main font's
 * material, reloads its bitmap font data from the matching array index, sets the localization
 * language and resizes the buttons. @bool is false during Start's call, so the warning popup only
 * appears on later selections.
 */
using System;
using yuan;
using Boo.Lang.Runtime;

[System.Serializable]
public class LanguageSelect : UnityEngine.MonoBehaviour
{
	public Localization Loc;

	public UIFont MainFont;

	/// <summary>
	/// Both font arrays need at least three entries, one for each language.
	/// </summary>
	public UnityEngine.Material[] FontMaterial;

	public UnityEngine.TextAsset[] FontImport;

	public bool @bool;

	public BtnManager btnm;

	public Warnings war;

	public void Start()
	{
		string text = string.Empty;
		text = AppConfig.AppLanguage;
		if (text == "CH") {
			SelectChinese();
		}
		else if (text == "CR") {
			SelectKorea();
		}
		else if (text == "CHT") {
			SelectChineseT();
		}
		// This is set only after the initial selection, so the popup is not shown at startup.
		@bool = true;
		// Any other language code is still assigned here, but without a font change.
		Loc.currentLanguage = text;
	}

	public virtual void SelectChinese()
	{
		MainFont.material = FontMaterial[0];
		myBMFontReader.Load(MainFont.bmFont, NGUITools.GetHierarchy(MainFont.gameObject), FontImport[0].bytes);
		Loc.currentLanguage = "CH";
		// Buttons are resized after the font is reloaded.
		btnm.SelectBtnSize();
		if (@bool) {
			// Shows the localized popup with the "buttons620" and "info599" texts.
			war.warningAllEnter.Show(Loc.Get("buttons620"), Loc.Get("info599"));
		}
	}

	public virtual void SelectKorea()
	{
		// Index 1 of the font arrays is the Korean font and index 2 is Traditional Chinese;
		// index 0 is Simplified Chinese.
		MainFont.material = FontMaterial[1];
		myBMFontReader.Load(MainFont.bmFont, NGUITools.GetHierarchy(MainFont.gameObject), FontImport[1].bytes);
		Loc.currentLanguage = "CR";
		btnm.SelectBtnSize();
		if (@bool) {
			war.warningAllEnter.Show(Loc.Get("buttons620"), Loc.Get("info599"));
		}
	}

	public virtual void SelectChineseT()
	{
		MainFont.material = FontMaterial[2];
		myBMFontReader.Load(MainFont.bmFont, NGUITools.GetHierarchy(MainFont.gameObject), FontImport[2].bytes);
		Loc.currentLanguage = "CHT";
		btnm.SelectBtnSize();
		if (@bool) {
			war.warningAllEnter.Show(Loc.Get("buttons620"), Loc.Get("info599"));
		}
	}

	public void Main()
	{
	}
}
