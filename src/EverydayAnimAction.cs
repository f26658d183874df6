/*
 * Dispatches numeric action ids to one UI or navigation action each, and exposes itself as
 * AllManage.everyDayAction once Start runs. Most actions start a coroutine from
 * AllManage.UICLStatic or AllManage.UIALLPCStatic on this component, so the coroutine stops if
 * this object is disabled or destroyed. GoFishing instead looks for a fishing spot in the scene
 * and sends the player there.
 */
using UnityEngine;

[System.Serializable]
public class EverydayAnimAction : MonoBehaviour
{

	public TriggerStone[] stones;
	public void Start ()
	{
		// Until Start has run, AllManage.everyDayAction does not point at this instance, so
		// callers must wait for it.
		AllManage.everyDayAction = this;
		
	}
	public  void GoAsID (int id)
	{
		// An id that matches none of the CommonDefine cases does nothing.
		switch(id)
		{
			case CommonDefine.GoDungeon:
				GoDungeon();
				break;
			case CommonDefine.OpenTraining:
				OpenTraining();
				break;
			case CommonDefine.OpenStrengthen:
				OpenStrengthen();
				break;
			case CommonDefine.GoFishing:
				GoFishing();
				break;
			case CommonDefine.OpenShadowFiend:
				OpenShadowFiend();
				break;
			case CommonDefine.OpenStore:
				OpenStore();
				break;
			case CommonDefine.OpenRecharge:
				OpenRecharge();
				break;
			case CommonDefine.OpenAlchemy:
				OpenAlchemy();
				break;
			case CommonDefine.OpenSoul:
				OpenSoul();
				break;
			case CommonDefine.OpenActivities:
				OpenActivities();
				break;
			case CommonDefine.OpenPVPone:
				OpenPVPone();
				break;
			case CommonDefine.GoCooking:
				GoCooking();
				break;
			case CommonDefine.OpenBattle:
				OpenBattle();
				break;
		}

	}
	public void OpenBattle ()//打开试炼塔
	{
		StartCoroutine(AllManage.UICLStatic.BattleMoveOn());
	}
	public void GoDungeon ()
	{
		// Gochuansong completes before the show0 coroutine is started.
		AllManage.mtwStatic.Gochuansong();//副本
		StartCoroutine(AllManage.UIALLPCStatic.show0());//打开副本
	}
	
	public void OpenTraining () 
	{
		StartCoroutine(AllManage.UICLStatic.XunLianOverMoveOn());//训练
	}
	
	public void OpenStrengthen ()
	{
		StartCoroutine(AllManage.UIALLPCStatic.show2());//打开强化装备
	}
	
	public void GoFishing ()
	{
		Vector3 vv = Vector3.zero;
		// In Map151 the stored TriggerLoadLevel.fishPlace is used. Every other scene searches all
		// TriggerStone objects and takes the first Fish one in FindObjectsOfType order.
		if(Application.loadedLevelName !="Map151")
		{
			stones = (TriggerStone[])FindObjectsOfType(typeof(TriggerStone));
			for(int i=0;i<stones.Length;i++)
			{
				if(vv == Vector3.zero && stones[i].myType == ConsumablesType.Fish)
				{
					vv = stones[i].gameObject.transform.position;
				}
			}
		}else
		{
			if(TriggerLoadLevel.fishPlace !=null)
			{
				vv =  TriggerLoadLevel.fishPlace.position;
			}
		}
		// Vector3.zero marks that no spot was found, and in that case no message is sent.
		// DontRequireReceiver keeps SendMessage silent if nothing handles UdateAgentTargets.
		if(vv!=Vector3.zero)
		PlayerStatus.MainCharacter.gameObject.SendMessage("UdateAgentTargets", vv, SendMessageOptions.DontRequireReceiver);
	}
	
	public  void  GoCooking ()
	{
		StartCoroutine(AllManage.UICLStatic.cookReslist());  //打开采集
	}
	
	public void OpenShadowFiend () //yingmo
	{
		StartCoroutine(AllManage.UICLStatic.yingmoOverMoveOn());
	}
	
	public void OpenStore () //打开商店
	{
		StartCoroutine(AllManage.UICLStatic.StoreOpenMoveOn());
	}
	
	public void 	OpenRecharge () //充值
	{
		StartCoroutine(AllManage.UICLStatic.StoreMoveOn());
	}
	
	public void  	OpenAlchemy ()//炼金
	{
		// Does nothing while DailyBenefitsPanelSelect.My is null or destroyed.
		if(DailyBenefitsPanelSelect.My)
			DailyBenefitsPanelSelect.My.btnMakeGold.OnClick();
	}

	public void OpenSoul () //装备强化
	{
		AllManage.UICLStatic.kaiQiSoul();
	}
	public void OpenActivities()//开服活动
	{
		StartCoroutine(AllManage.UIALLPCStatic.show42());
	}

	public void OpenPVPone ()
	{
		StartCoroutine(AllManage.UICLStatic.PVPMoveOn());
	}
	public void 	OpenBattleone() //打开试炼塔
	{
		StartCoroutine(AllManage.UICLStatic.BattleMoveOn());
	}
	
}
