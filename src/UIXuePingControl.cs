/*
 * Runs the potion-bottle dialog. Start waits for the main character and caches its PlayerStatus.
 * showView opens the dialog and fills in the cost text for buying a bottle and the upgrade text.
 * PlusXuePing asks UseNewMoney to charge for one bottle, or shows the limit message. UpdateXuePing
 * asks for an upgrade below level 9. Both then close the dialog.
 */
using UnityEngine;
using System.Collections;

[global::System.Serializable]
public class UIXuePingControl : MonoBehaviour
{
	public UILabel labelLeft;
	public UILabel labelRight;
	private PlayerStatus ps;
	private int costGold;
	public GameObject obj;
	
	public virtual IEnumerator Start()
	{
		while (PlayerStatus.MainCharacter == null) yield return null;
		if (ps == null && PlayerStatus.MainCharacter)
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
	}
	
	public virtual void showView()
	{
		obj.SetActiveRecursively(true);
		if (ps == null && PlayerStatus.MainCharacter)
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		// The cost is the player level squared, times the bottle level, plus 99. For example,
		// level 10 with bottle level 2 gives 10*10*2+99 = 299.
		costGold = UnityScript.Lang.UnityBuiltins.parseInt(ps.Level) * UnityScript.Lang.UnityBuiltins.parseInt(ps.Level) * AllManage.InvclStatic.VipYaoPingLevel + 99;
		
		if (AllManage.InvclStatic.VipYaoPing < AllManage.InvclStatic.maxXuePingNum)
			labelLeft.text = AllManage.AllMge.Loc.Get("messages052") + costGold + AllManage.AllMge.Loc.Get("info564");
		else
			labelLeft.text = AllManage.AllMge.Loc.Get("info567");
		
		// From bottle level 9 up, no upgrade is offered. Below that, the text shows the bottle
		// level times 10.
		if (AllManage.InvclStatic.VipYaoPingLevel < 9)
			labelRight.text = AllManage.AllMge.Loc.Get("messages052") + (AllManage.InvclStatic.VipYaoPingLevel * 10) + AllManage.AllMge.Loc.Get("info565");
		else
			labelRight.text = AllManage.AllMge.Loc.Get("info566");
	}
	
	public virtual void UpdateXuePing()
	{
		if (AllManage.InvclStatic.VipYaoPingLevel < 9)
			AllManage.UICLStatic.UpLevelYaoShui();
		else
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info566"));
		close();
	}
	
	public virtual void PlusXuePing()
	{
		if (AllManage.InvclStatic.VipYaoPing < AllManage.InvclStatic.maxXuePingNum)
		{
			if (ps == null && PlayerStatus.MainCharacter)
				ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
			costGold = UnityScript.Lang.UnityBuiltins.parseInt(ps.Level) * UnityScript.Lang.UnityBuiltins.parseInt(ps.Level) * AllManage.InvclStatic.VipYaoPingLevel + 99;
			// The level values are passed on for the charge; the server works the same costGold
			// out from them.
			AllManage.AllMge.UseNewMoney(yuan.YuanPhoton.UseMoneyType.PlusXuePing, UnityScript.Lang.UnityBuiltins.parseInt(ps.Level), AllManage.InvclStatic.VipYaoPingLevel, string.Empty, gameObject, "realPlusXuePing");
		}
		else
		{
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("info567"));
		}
		// The dialog closes right after the request, without waiting for the charge. This object
		// and the method name realPlusXuePing are handed to UseNewMoney.
		close();
	}
	
	public virtual void realPlusXuePing()
	{
		// Adds one bottle. This is the method named in PlusXuePing's charge request.
		AllManage.UICLStatic.PluseYaoPing(1);
	}
	
	public virtual void close()
	{
		obj.SetActiveRecursively(false);
	}
}
