/*
 * Refreshes a set of feature buttons each time the panel is enabled, tinting each sprite with
 * OpenColor when unlocked or useColor when locked. The paired label is cleared when unlocked or
 * given a localized hint when locked. Seven buttons depend on UICLStatic.canOpenViewAsTaskID with
 * a task ID string, four on the player's parsed level, and the mount button on the Mounts column
 * of the first row of BtnGameManager.yt.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class ExhibitionEnd : MonoBehaviour
{

	public UISprite btnTraning;

	public UILabel LblTraning;

	public UISprite btnCook;

	public UILabel LblCook;

	public UISprite btnBuild;

	public UILabel LblBuild;

	public UISprite btnBattle;

	public UILabel LblBattle;

	public UISprite btnSoul;

	public UILabel LblSoul;

	public UISprite SprBuild;

	public UILabel LblBuildSpr;

	public UISprite btnGem;

	public UILabel LblGem;

	public UISprite btnArenas;

	public UILabel LblArenas;

	public UISprite btnMount;

	public UILabel LblMount;

	public UISprite btnMagic;

	public UILabel LblMagic;

	public UISprite btnActivityMe;

	public UILabel LblActivityMe;

	public UISprite btnBoss;

	public UILabel LblBoss;

	/// <summary>
	/// Separator for the mount list, set to a semicolon in the constructor.
	/// </summary>
	private string Fstr;

	/// <summary>
	/// Last Mounts text read by ShowMyBtn; UseRideIDs holds its pieces and both are overwritten on
	/// every call.
	/// </summary>
	public string RideItemStr;

	public string[] UseRideIDs;

	/// <summary>
	/// OpenColor tints unlocked buttons and useColor tints locked ones; both come from the
	/// inspector.
	/// </summary>
	public Color OpenColor;

	public Color useColor;

	public ExhibitionEnd (){ Fstr = ";"; }

	public virtual void  Start (){}

	/// <summary>
	/// Every unlock is rechecked whenever the object becomes active, so progress made since the
	/// last opening shows up.
	/// </summary>
	public new virtual void  OnEnable (){ ShowMyBtn(); }

	public virtual void  ShowMyBtn (){
		// Each check below follows this pattern: unlocked clears the label, locked sets a
		// localized hint key.
		if ( AllManage.UICLStatic.canOpenViewAsTaskID("62") )
		{
			( btnTraning ).color = OpenColor;
			LblTraning.text = string.Empty;
		}
		else
		{
			( btnTraning ).color = useColor;
			LblTraning.text = AllManage.AllMge.Loc.Get("info985");
		}
		if ( AllManage.UICLStatic.canOpenViewAsTaskID("121") )
		{
			( btnCook ).color = OpenColor;
			LblCook.text = string.Empty;
		}
		else
		{
			( btnCook ).color = useColor;
			LblCook.text = AllManage.AllMge.Loc.Get("info985");
		}
		if ( AllManage.UICLStatic.canOpenViewAsTaskID("13") )
		{
			( btnBuild ).color = OpenColor;
			LblBuild.text = string.Empty;
		}
		else
		{
			( btnBuild ).color = useColor;
			LblBuild.text = AllManage.AllMge.Loc.Get("info985");
		}
		if ( AllManage.UICLStatic.canOpenViewAsTaskID("527") )
		{
			( btnBattle ).color = OpenColor;
			LblBattle.text = string.Empty;
		}
		else
		{
			( btnBattle ).color = useColor;
			LblBattle.text = AllManage.AllMge.Loc.Get("info985");
		}
		if ( AllManage.UICLStatic.canOpenViewAsTaskID("122") )
		{
			( btnSoul ).color = OpenColor;
			LblSoul.text = string.Empty;
		}
		else
		{
			( btnSoul ).color = useColor;
			LblSoul.text = AllManage.AllMge.Loc.Get("info985");
		}
		if ( AllManage.UICLStatic.canOpenViewAsTaskID("127") )
		{
			( SprBuild ).color = OpenColor;
			LblBuildSpr.text = string.Empty;
		}
		else
		{
			( SprBuild ).color = useColor;
			LblBuildSpr.text = AllManage.AllMge.Loc.Get("info985");
		}
		if ( AllManage.UICLStatic.canOpenViewAsTaskID("128") )
		{
			( btnGem ).color = OpenColor;
			LblGem.text = string.Empty;
		}
		else
		{
			( btnGem ).color = useColor;
			LblGem.text = AllManage.AllMge.Loc.Get("info985");
		}
		// Level is parsed from its stored form on each check; 10 or more unlocks the arenas, so
		// level 9 shows the buttons262 hint.
		if ( ( UnityBuiltins.parseInt(AllManage.psStatic.Level) >= 10 ) )
		{
			( btnArenas ).color = OpenColor;
			LblArenas.text = string.Empty;
		}
		else
		{
			( btnArenas ).color = useColor;
			LblArenas.text = AllManage.AllMge.Loc.Get("buttons262");
		}
		// Requires yt to have at least one row with a Mounts column.
		RideItemStr = BtnGameManager.yt.Rows[0]["Mounts"].YuanColumnText;
		int i = 0;
		UseRideIDs = RideItemStr.Split(Fstr.ToCharArray());
		// Any entry longer than four characters unlocks the mount button and ends the loop, e.g.
		// "ab;12345" locks on "ab" and then unlocks on "12345". An empty Mounts string splits into
		// one empty entry and stays locked.
		for ( i = 0; i < (UseRideIDs).Length; i++ )
		{
			if ( (UseRideIDs[i]).Length > 4 )
			{
				( btnMount ).color = OpenColor;
				LblMount.text = string.Empty;
				break;
			}
			else
			{
				( btnMount ).color = useColor;
				LblMount.text = AllManage.AllMge.Loc.Get("info985");
			}
		}
		// Magic opens at level 15 and uses its own hint key.
		if ( ( UnityBuiltins.parseInt(AllManage.psStatic.Level) >= 15 ) )
		{
			( btnMagic ).color = OpenColor;
			LblMagic.text = string.Empty;
		}
		else
		{
			( btnMagic ).color = useColor;
			LblMagic.text = AllManage.AllMge.Loc.Get("info1244");
		}
		// The activity and boss buttons share the level 20 threshold and the buttons267 hint.
		if ( ( UnityBuiltins.parseInt(AllManage.psStatic.Level) >= 20 ) )
		{
			( btnActivityMe ).color = OpenColor;
			LblActivityMe.text = string.Empty;
		}
		else
		{
			( btnActivityMe ).color = useColor;
			LblActivityMe.text = AllManage.AllMge.Loc.Get("buttons267");
		}
		if ( ( UnityBuiltins.parseInt(AllManage.psStatic.Level) >= 20 ) )
		{
			( btnBoss ).color = OpenColor;
			LblBoss.text = string.Empty;
		}
		else
		{
			( btnBoss ).color = useColor;
			LblBoss.text = AllManage.AllMge.Loc.Get("buttons267");
		}
	}
}
