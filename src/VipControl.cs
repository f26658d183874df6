/*
 * Drives the VIP panel. ShowUIValue runs on Start and on every enable; it fills the level labels,
 * the spent/required text and the progress bar from the main character's PlayerStatus, and stores
 * the required amount in maxServingMoney. SelectOneVipTipAsID lights the tips and is reached
 * through Select0 to Select8 or through TriggerOnAsID.
 */
using UnityEngine;

[global::System.Serializable]
public class VipControl : MonoBehaviour
{
	public UISprite[] VipTip;
	public string[] useVipText;
	public UILabel LabelVIP;
	
	//VIP等级Label
	public UILabel LabelLevel;
	
	//消费与当前最大可消费值的Label
	public UILabel LabelServingMoney;
	
	//消费进度条控制，当前值/目标消费值
	public UISlider SliderServingMoney;
	
	//充值按钮
	public Transform trasRecharge;
	
	//当前VIP等级
	public UILabel LabelLevel2;
	
	private PlayerStatus ps;
	
	public virtual void Awake()
	{
	}
	
	public virtual void Start()
	{
		ShowUIValue();
	}

	public virtual void OnEnable()
	{
		ShowUIValue();
	}
	
	public virtual void Update()
	{
		
	}
	
	public virtual void Select0()
	{
		SelectOneVipTipAsID(0);
	}
	
	public virtual void Select1()
	{
		SelectOneVipTipAsID(1);
	}
	
	public virtual void Select2()
	{
		SelectOneVipTipAsID(2);
	}
	
	public virtual void Select3()
	{
		SelectOneVipTipAsID(3);
	}
	
	public virtual void Select4()
	{
		SelectOneVipTipAsID(4);
	}
	
	public virtual void Select5()
	{
		SelectOneVipTipAsID(5);
	}
	
	public virtual void Select6()
	{
		SelectOneVipTipAsID(6);
	}
	
	public virtual void Select7()
	{
		SelectOneVipTipAsID(7);
	}
	
	public virtual void Select8()
	{
		SelectOneVipTipAsID(8);
	}
	
	/// <summary>
	/// Names are offset by one: "VipItem - 1" selects index 0 and "VipItem - 9" selects index 8.
	/// Any other name changes nothing.
	/// </summary>
	public virtual void TriggerOnAsID(string id)
	{
		string a	=	id;
		
		if (a	==	"VipItem - 1")
		{
			Select0();
		}
		else if (a	==	"VipItem - 2")
		{
			Select1();
		}
		else if (a	==	"VipItem - 3")
		{
			Select2();
		}
		else if (a	==	"VipItem - 4")
		{
			Select3();
		}
		else if (a	==	"VipItem - 5")
		{
			Select4();
		}
		else if (a	==	"VipItem - 6")
		{
			Select5();
		}
		else if (a	==	"VipItem - 7")
		{
			Select6();
		}
		else if (a	==	"VipItem - 8")
		{
			Select7();
		}
		else if (a	==	"VipItem - 9")
		{
			Select8();
		}
	}
	
	/// <summary>
	/// Only the tip at index Sid is turned on. If Sid is outside the array, every tip is turned
	/// off.
	/// </summary>
	public virtual void SelectOneVipTipAsID(int Sid)
	{
		int a	=	0;
		
		for(a = 0; a < VipTip.Length; a++)
		{
			if (Sid	==	a)
			{
				VipTip[a].spriteName	=	"UIM_Prompt_On";
			}
			else
			{
				VipTip[a].spriteName	=	"UIM_Prompt_Off";
			}
		}
	}
	
	public virtual void Cost()
	{
		PanelStatic.StaticBtnGameManagerBack.UICL.SendMessage("StoreMoveOn",	SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void ShowUIValue()
	{
		if (ps == null)
			ps	=	PlayerStatus.MainCharacter ?	(PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus))	:	null	;
		
		//        刷新Label字串，ps.ServingMoney 表示已使用值，
		//	       ps.VIPDemandMoney 表示升到此等级所需的值ps.VIPLevel 
		AllManage.AllMge.Keys.Clear();
		// The key list is cleared first, so SetLabelLanguageAsID gets only this message key and
		// the level for LabelLevel.
		AllManage.AllMge.Keys.Add("messages104");
		AllManage.AllMge.Keys.Add(ps.VIPLevel	+	"");
		AllManage.AllMge.SetLabelLanguageAsID(LabelLevel);
		
//	        VIP升级所需的消费值
		ps.maxServingMoney = (int)getNowServingMoney(ps.VIPLevel);
		
		//ps.ServingMoney 是已消费值
		LabelServingMoney.text	=	ps.ServingMoney	+	"/"	+	ps.maxServingMoney;
		float a;
		a = 0;
		float b;
		b = 0;
		// Copying into floats makes the slider value a fraction, so 30 spent of 50 gives 0.6. If
		// the required amount is 0, the division gives infinity or NaN instead of throwing.
		a	=	ps.ServingMoney;
		// 已消费值
		b	=	ps.maxServingMoney;
		// 目标消费值
		LabelLevel2.text	=	ps.VIPLevel	+	"";
		// 采用浮点值，做进度条，当前值/目标消费值
		SliderServingMoney.sliderValue	=	a	/	b;
	}
	
	/// <summary>
	/// Maps a VIP level to its required spending, from 10 at level 0 up to 20000 at level 8. Any
	/// other level, including 9 and above, returns 0.
	/// </summary>
	public virtual float getNowServingMoney(int lv)
	{
		int a	=	0;
		int b	=	lv;
		
		if(b == 0)
		{
			a = 10;
		}
		else if(b == 1)
		{
			a = 50;
		}
		else if(b == 2)
		{
			a = 150;
		}
		else if(b == 3)
		{
			a = 500;
		}
		else if(b == 4)
		{
			a = 1000;
		}
		else if(b == 5)
		{
			a = 2500;
		}
		else if(b == 6)
		{
			a = 5000;
		}
		else if(b == 7)
		{
			a = 10000;
		}
		else if(b == 8)
		{
			a = 20000;
		}
		return a;
	}
	
	public virtual void show0()
	{
		int a	=	3000;
		Vector3 b	=	trasRecharge.localPosition;
		float c;
		c = 0;
		// Moves the recharge button to local y 3000 before the recharge view's coroutine starts.
		b.y = c	=	a;
		Vector3 e;
		trasRecharge.localPosition = e	=	b;
		StartCoroutine(AllManage.UIALLPCStatic.show0());
	}
	
	public virtual void UpDateVIP()
	{
	}
	
	public virtual void Main()
	{
		
	}
}
