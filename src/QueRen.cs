/*
 * Runs a single shared set of confirmation popups, published as AllManage.qrStatic. Each Show
 * method stores a target GameObject and callback method names, fills the labels and activates a
 * panel. The matching Yes or No button later calls SendMessage on the target and hides panels. The
 * main, buy, times and equipment popups all share returnObj and returnFunctionY/N, so a newer Show
 * call replaces any pending callback. The server and duel popups keep their own fields. The
 * equipment popup hides itself once its deadline passes.
 */
using UnityEngine;


	[System.Serializable]
	public class QueRen : MonoBehaviour
	{
		public UILocalize Loc1;
		public UILocalize Loc2;
		public UILocalize Loc3;
		public GameObject returnObj;
		public string returnFunctionN;
		public string returnFunctionY;
		public UILabel label;
		
		public GameObject myObj;
		public bool isQR = false;
		
		public GameObject ZhuangBei;
		public UILabel labelZhuangBei;
		public UISprite SpriteZhuangBei;
		public UISprite SpriteZhuangBeiKuang;
		public int ptimeTextButton=0;
		
		public GameObject MyObj2;
		public UILabel label2;
		
		public UILabel LabelNexShow;
		
		public GameObject MyObj3;
		public UILabel label3;
		public UILabel LabelInput;
		
		public UISprite SpriteUseBloodStone;
		public bool isUseBloodStone;
		
		public UILabel labelServer;
		public GameObject myObjServer;
		public string returnServerY="";
		public string returnServerN="";
		public GameObject returnServerObj;

		public GameObject returnDuelObj;
		public string returnDuelFunctionN;
		public string returnDuelFunctionY;
		
		public UILabel labelDuel;
		public UILabel labelDuelName;
		public UILabel labelDuelLevel;
		public UILabel labelDuelPower;
		public UISprite SpriteDuelPlayer;
		public GameObject myDuelObj;
		
		public void Awake ()
		{
			AllManage.qrStatic=this;
		}
		
		public void Update ()
		{
			// ptimeTextButton holds whole seconds. Shown at Time.time 3.5, it becomes 15, so the
			// popup hides after 15.0, which is 11.5 seconds later. Before any ShowZhuangBei call
			// it is 0, so the popup is hidden every frame.
			if(Time.time>ptimeTextButton)
			{
				if(ZhuangBei)//自动关闭
					ZhuangBei.SetActiveRecursively(false);
			}
		}
		
		public void ShowQueRen (GameObject obj, string funcY, string str)//obj 目标对象 str对应语言ID
		{
			returnObj=obj;
			returnFunctionY=funcY;
			// With no separate No method given, No calls the same method as Yes.
			returnFunctionN=funcY;
			// Here str is a localization key passed to Loc.Get, while the ShowQueRen1 variants
			// display str exactly as given.
			label.text=AllManage.AllMge.Loc.Get(str);
			myObj.SetActiveRecursively(true);
		}
		
		public void ShowQueRen1 (GameObject obj, string funcY, string str)//str为string
		{
			returnObj=obj;
			returnFunctionY=funcY;
			returnFunctionN=funcY;
			myObj.SetActiveRecursively(true);
			label.text = str;
		}
		
		public void ShowQueRen (GameObject obj, string funcY, string funcN, string str)
		{
			returnObj=obj;
			returnFunctionY=funcY;
			returnFunctionN=funcN;	
			label.text=AllManage.AllMge.Loc.Get(str);
			myObj.SetActiveRecursively(true);
		}
		public void ShowQueRen1 (GameObject obj, string funcY, string funcN, string str)
		{
			returnObj=obj;
			returnFunctionY=funcY;
			returnFunctionN=funcN;	
			myObj.SetActiveRecursively(true);
			label.text = str;
		}
		
		public void ShowZhuangBei (GameObject obj, string funcY, string funcN, string str, string str1, int ZBitemQuality)
		{
			returnObj=obj;
			returnFunctionY=funcY;
			returnFunctionN=funcN;
			ZhuangBei.SetActiveRecursively(true);
			SpriteZhuangBei.spriteName=str;
			labelZhuangBei.text=str1;
			ptimeTextButton=(int)(Time.time+12);
			
			string t1=null;
			// Qualities 6–9 reuse the frames of qualities 2–5. Any other value leaves t1 null as
			// the sprite name.
			switch(ZBitemQuality)//物品品质
			{
				case 1:
					t1="yanse1";
					break;
				case 2:
					t1="yanse2";
					break;
				case 3:
					t1="yanse3";
					break;
				case 4:
					t1="yanse4";
					break;
				case 5:
					t1="yanse5";
					break;
				case 6:
					t1="yanse2";
					break;
				case 7:
					t1="yanse3";
					break;
				case 8:
					t1="yanse4";
					break;
				case 9:
					t1="yanse5";
					break;

			}
			SpriteZhuangBeiKuang.spriteName=t1;
		}
		
		public void Yes ()
		{
			// DontRequireReceiver means a target without this method raises no error. MyObj3 is
			// left as it is.
			returnObj.SendMessage(returnFunctionY,SendMessageOptions.DontRequireReceiver);
			myObj.SetActiveRecursively(false);
			MyObj2.SetActiveRecursively(false);
			ZhuangBei.SetActiveRecursively(false);
		}
		public void No ()
		{
			// An empty name skips the callback. Clearing the name after sending means a repeated
			// No does nothing until another Show call sets it again.
			if(returnFunctionN!="")
			{
				returnObj.SendMessage(returnFunctionN,SendMessageOptions.DontRequireReceiver);
				returnFunctionN="";
			}
			myObj.SetActiveRecursively(false);
			MyObj2.SetActiveRecursively(false);
			ZhuangBei.SetActiveRecursively(false);
		}
		
		public void ShowBuyQueRen (GameObject obj, string funcY, string funcN, string str)
		{
			returnObj=obj;
			returnFunctionY=funcY;
			returnFunctionN=funcN;
			label2.text=AllManage.AllMge.Loc.Get(str);
			MyObj2.SetActiveRecursively(true);
			// The blood stone toggle is reset to off each time this popup opens.
			isUseBloodStone=false;
			SpriteUseBloodStone.spriteName="UIM_Prompt_Off";
		}
		
		public void ShowBuyQueRen1(GameObject obj, string funcY, string funcN, string str)
		{
			this.ShowBuyQueRen1(obj, funcY, funcN, str, 0);
		}
		
		public void ShowBuyQueRen1(GameObject obj, string funcY, string funcN, string str, int NextShowText)
		{
			returnObj=obj;
			returnFunctionY=funcY;
			returnFunctionN=funcN;
			MyObj2.SetActiveRecursively(true);
			if(LabelNexShow)
			{	
				// 1 selects info1231, and every other value, including the 0 passed by the
				// four-argument overload, selects info1230.
				if(NextShowText == 1)
				LabelNexShow.text = AllManage.AllMge.Loc.Get("info1231");
				else
				LabelNexShow.text = AllManage.AllMge.Loc.Get("info1230");
			}
			isUseBloodStone=false;
			SpriteUseBloodStone.spriteName="UIM_Prompt_Off";
			label2.text= str;
		}
		
		public void ShowTimesQueRen (GameObject obj, string funcY, string funcN, string str, int times)
		{
			// The input is prefilled with times. Yes3 parses it back, and int.Parse throws on text
			// that is not an integer, in which case the callback is never sent.
			LabelInput.text = times + "";
			returnObj=obj;
			returnFunctionY=funcY;
			returnFunctionN=funcN;
			label3.text=AllManage.AllMge.Loc.Get(str);
			MyObj3.SetActiveRecursively(true);
		}
		
		public void Yes3 ()
		{
			// The count is stored on mtwStatic before the callback, so the receiver can read it.
			AllManage.mtwStatic.SaoDangTimes=int.Parse(LabelInput.text);
			returnObj.SendMessage(returnFunctionY,SendMessageOptions.DontRequireReceiver);
			myObj.SetActiveRecursively(false);
			MyObj2.SetActiveRecursively(false);
			MyObj3.SetActiveRecursively(false);
		}
		public void No3 ()
		{
			if(returnFunctionN!="")
			{
				returnObj.SendMessage(returnFunctionN,SendMessageOptions.DontRequireReceiver);
				returnFunctionN="";
			}
			myObj.SetActiveRecursively(false);
			MyObj2.SetActiveRecursively(false);
			MyObj3.SetActiveRecursively(false);
		}
		
		/// <summary>
		/// Only the three confirm panels are closed; the equipment, server and duel popups stay as
		/// they are.
		/// </summary>
		public void CloseAll ()
		{
			myObj.SetActiveRecursively(false);
			MyObj2.SetActiveRecursively(false);
			MyObj3.SetActiveRecursively(false);
		}
		
		/// <summary>
		/// The choice is written to PlayerPrefs at once: ConsumerTip 0 when switched on, 1 when
		/// switched off.
		/// </summary>
		public void UseBloodStone ()
		{
			if(!isUseBloodStone)
			{
				isUseBloodStone=true;
				SpriteUseBloodStone.spriteName="UIM_Prompt_On";
				PlayerPrefs.SetInt("ConsumerTip", 0);
			}
			else
			{
				isUseBloodStone=false;
				SpriteUseBloodStone.spriteName="UIM_Prompt_Off";
				PlayerPrefs.SetInt("ConsumerTip", 1);
			}
		}
		
		/// <summary>
		/// As with ShowQueRen, No calls the same method as Yes. Separate fields let this popup be
		/// pending alongside a main one.
		/// </summary>
		public void ShowServerQueRen (GameObject obj, string funcY,string str)//obj 目标对象 str对应语言ID
		{
			returnServerObj=obj;
			returnServerY=funcY;
			returnServerN=funcY;
			labelServer.text=AllManage.AllMge.Loc.Get(str);
			myObjServer.SetActiveRecursively(true);
		}
		
		public void YesServer ()
		{
			returnServerObj.SendMessage(returnServerY,SendMessageOptions.DontRequireReceiver);
			myObjServer.SetActiveRecursively(false);
		}
		public void NoServer ()
		{
			if(returnServerN!="")
			{
				returnServerObj.SendMessage(returnServerN,SendMessageOptions.DontRequireReceiver);
				returnServerN="";
			}
			myObjServer.SetActiveRecursively(false);
		}
		
		
		public void ShowDuelQueRen (GameObject obj, string funcY, string funcN, string str, string name, string level, string power, int proID)
		{
			returnDuelObj=obj;
			returnDuelFunctionY=funcY;
			returnDuelFunctionN=funcN;
		 	labelDuelName.text=name.ToString();//名字
			labelDuelLevel.text=level;//等级
			labelDuelPower.text=power;//战斗力
			labelDuel.text=str;//信息
			myDuelObj.SetActiveRecursively(true);

			// A proID outside 1–3 keeps the previous portrait.
			switch(proID)
			{
				case 1:
					SpriteDuelPlayer.spriteName="head-zhanshi";break;	//剑士
				case 2:
					SpriteDuelPlayer.spriteName="head-youxia";break;	//游侠
				case 3:
					SpriteDuelPlayer.spriteName="head-fashi";break;	//法师			
			}
		}
		
		public void YesDuel ()
		{
			returnDuelObj.SendMessage(returnDuelFunctionY,SendMessageOptions.DontRequireReceiver);
			myDuelObj.SetActiveRecursively(false);
			// Duel answers also hide the buy and equipment panels, but not the main confirm panel.
			MyObj2.SetActiveRecursively(false);//MyObj2,ZhuangBei对象是否开启,如果开启就关闭
			ZhuangBei.SetActiveRecursively(false);
		}
		public void NoDuel ()
		{
			if(returnDuelFunctionN!="")
			{
				returnDuelObj.SendMessage(returnDuelFunctionN,SendMessageOptions.DontRequireReceiver);
				returnDuelFunctionN="";
			}
			myDuelObj.SetActiveRecursively(false);
			MyObj2.SetActiveRecursively(false);
			ZhuangBei.SetActiveRecursively(false);
		}
	}
