/*
 * Runs a five-slot stat training panel. Start waits for the main character's PlayerStatus, then
 * computes maxPoint and sets the slot sprites from the VIP level. After that, Update relabels the
 * five stats, NonPoint and the caps about once a second. A slot press that passes its sprite and
 * NonPoint checks starts DoXunLian, which prices the run, plays the emitters and passes the
 * request to InRoom inside the loading wrapper. returnSetTextAsColor and returnSave swap between
 * the result layout (ObjSave) and the training layout (ObjXunLian) by moving them along y.
 * getAddSX rolls random per-stat deltas bounded by the inventory row's current values.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class XunLianControl : MonoBehaviour
{
	/// <summary>
	/// Per-request holder built fresh by each DoXunLian call, so the loading delegates capture that
	/// call's values rather than shared fields.
	/// </summary>
	[Serializable]
	internal class TrainSetting
	{
		/// <summary>
		/// For ids 2 to 5 DoXunLian sets this to 2, 12, 20 or 40; id 1 leaves it at 0. The plain
		/// Training call sends it negated.
		/// </summary>
		internal int zhuanshi;

		/// <summary>
		/// Only id 1 sets this, to a value clamped into 500..4800. Like zhuanshi, it is sent
		/// negated.
		/// </summary>
		internal int yinbi;

		/// <summary>
		/// The slot number passed to DoXunLian, 1 to 5.
		/// </summary>
		internal int id;
	}

	/// <summary>
	/// The main character's PlayerStatus. It stays null until Start's wait loop, DoXunLian or
	/// getAddSX fetches it, and Update skips its refresh while it is null.
	/// </summary>
	private PlayerStatus ps;
	/// <summary>
	/// LeftText1 to LeftText5 show Stamina, Strength, Agility, Intellect and Focus under localized
	/// headings, rewritten by Update.
	/// </summary>
	public UILabel LeftText1;

	public UILabel LeftText2;

	public UILabel LeftText3;

	public UILabel LeftText4;

	public UILabel LeftText5;

	/// <summary>
	/// MidText1 to MidText5 receive the colored deltas from returnSetTextAsColor, in the same stat
	/// order as the left column.
	/// </summary>
	public UILabel MidText1;

	public UILabel MidText2;

	public UILabel MidText3;

	public UILabel MidText4;

	public UILabel MidText5;

	/// <summary>
	/// RightText1 to RightText4 show maxPoint; RightText5 shows 1000 + maxPoint, matching the 1000
	/// offset getAddSX uses for Focus.
	/// </summary>
	public UILabel RightText1;

	public UILabel RightText2;

	public UILabel RightText3;

	public UILabel RightText4;

	public UILabel RightText5;

	/// <summary>
	/// Update prefixes a localized string to a TrainingViplevel value for RightXiaoHaoText1, 3, 4
	/// and 5.
	/// </summary>
	public UILabel RightXiaoHaoText1;

	public UILabel RightXiaoHaoText2;

	public UILabel RightXiaoHaoText3;

	public UILabel RightXiaoHaoText4;

	public UILabel RightXiaoHaoText5;

	/// <summary>
	/// Shows NonPoint followed by a localized string.
	/// </summary>
	public UILabel LabelNonPoint;

	/// <summary>
	/// Every emitter is switched on by DoFXing and switched off again 0.1 s later by TimeOut.
	/// </summary>
	public ParticleEmitter[] emits;

	/// <summary>
	/// Assigned this component's GameObject in Awake, so other code can reach the panel through the
	/// class.
	/// </summary>
	[NonSerialized]
	public static GameObject me;

	/// <summary>
	/// Start writes the first two entries into the tutorial table, so at least two must be
	/// assigned.
	/// </summary>
	public GameObject[] buttons;

	/// <summary>
	/// Holds the same AllManage.jiaochengCLStatic reference as JiaoCheng. Start uses this one and
	/// the Xun handlers use the other.
	/// </summary>
	private TaskJiaoChengControl jiaocheng;

	/// <summary>
	/// Recomputed by Update as the sum over k = 1..Level of (2k + 6). For Level 3 that is 8 + 10 +
	/// 12 = 30. DoXunLian id 1 prices from it.
	/// </summary>
	public int need;

	/// <summary>
	/// Whole-second timestamp that gates Update; the refresh runs only once Time.time passes it.
	/// </summary>
	public int pTime;

	/// <summary>
	/// The Xun handlers start training only for a slot whose sprite is named "UIH_Main_Button_N".
	/// ShowXunLianButton and ShowTrainingVip set these names, and five entries are required.
	/// </summary>
	public UISprite[] SpriteButtons;

	/// <summary>
	/// Toggled together by ShowObj: hidden by Start, OnEnable and returnSave, shown by
	/// returnSetTextAsColor.
	/// </summary>
	public GameObject[] useObj;

	/// <summary>
	/// Set by GetMaxPoint. getAddSX uses it as the upper stat bound, and Update shows it in the
	/// right-hand labels.
	/// </summary>
	public int maxPoint;

	private InventoryControl invcl;

	/// <summary>
	/// Result layout. It is inactive and parked at y 2000 while ObjXunLian sits at 290.8, and it
	/// moves to y 577 when a result arrives.
	/// </summary>
	public GameObject ObjSave;

	public GameObject ObjXunLian;

	private UIControl uicl;

	/// <summary>
	/// getAddSX returns this field as its result; the deltas it computes are written into its it
	/// argument.
	/// </summary>
	public int[] its;

	/// <summary>
	/// DoXunLian sets yuse and otherYuSe to the same per-slot count: 6, 16, 12, 24 or 48.
	/// </summary>
	public int yuse;

	private TaskJiaoChengControl JiaoCheng;

	public int otherYuSe;

	/// <summary>
	/// Help is shown and hidden by toggling the panel's enabled flag, not its GameObject.
	/// </summary>
	public UIPanel ObjHelp;

	/// <summary>
	/// Switches every emitter on and starts a TimeOut, producing a 0.1 s burst. Each call starts
	/// its own TimeOut, so overlapping calls each switch the emitters off.
	/// </summary>
	public virtual void DoFXing()
	{
		for (int i = 0; i < emits.Length; i++)
		{
			emits[i].emit = true;
		}
		StartCoroutine_Auto(TimeOut());
	}

	public virtual IEnumerator TimeOut()
	{
		yield return new WaitForSeconds(0.1f);
		for (int i = 0; i < emits.Length; i++)
		{
			emits[i].emit = false;
		}
	}

	/// <summary>
	/// Reads the shared managers from AllManage statics, so those must be assigned before this
	/// object's Awake. Start relies on jiaocheng being set here.
	/// </summary>
	public virtual void Awake()
	{
		me = gameObject;
		uicl = AllManage.UICLStatic;
		invcl = AllManage.InvclStatic;
		jiaocheng = AllManage.jiaochengCLStatic;
		JiaoCheng = AllManage.jiaochengCLStatic;
	}

	/// <summary>
	/// Polls once per frame until PlayerStatus.MainCharacter exists, because GetMaxPoint and
	/// ShowXunLianButton below both read ps.
	/// </summary>
	public virtual IEnumerator Start()
	{
		// Requires allJiaoCheng to have at least four entries and entry 3's obj array to have at
		// least three slots.
		jiaocheng.allJiaoCheng[3].obj[1] = buttons[0];
		jiaocheng.allJiaoCheng[3].obj[2] = buttons[1];
		bool haveCharacter = false;
		while (!haveCharacter)
		{
			if (PlayerStatus.MainCharacter != null)
			{
				ps = (PlayerStatus)((Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(PlayerStatus));
				haveCharacter = true;
			}
			yield return null;
		}
		GetMaxPoint();
		ShowObj(false);
		// Sets the same starting layout as returnSave: the result panel is inactive at y 2000 and
		// the training panel is at y 290.8.
		ObjSave.SetActiveRecursively(false);
		Vector3 localPosition = ObjSave.transform.localPosition;
		int num = 2000;
		localPosition.y = num;
		ObjSave.transform.localPosition = localPosition;
		Vector3 localPosition2 = ObjXunLian.transform.localPosition;
		float num2 = 290.8f;
		localPosition2.y = num2;
		ObjXunLian.transform.localPosition = localPosition2;
		yield return null;
		// Waits one more frame, then sets the slot sprites from the VIP level.
		ShowXunLianButton(ps.VIPLevel);
	}

	/// <summary>
	/// Hides the result objects every time the panel is enabled, including the first enable before
	/// Start runs.
	/// </summary>
	public virtual void OnEnable()
	{
		ShowObj(false);
	}

	public virtual void Update()
	{
		// Throttles the refresh. At Time.time 5.3 the body runs and pTime becomes (int)6.3 = 6, so
		// the next refresh comes on the first frame after 6.0.
		if (!(Time.time <= (float)pTime))
		{
			pTime = (int)(Time.time + 1f);
			if (ps != null)
			{
				// The loop counts down from Level to 1, so a Level of 0 or below leaves need at 0.
				need = 0;
				for (int num = UnityBuiltins.parseInt(ps.Level); num > 0; num--)
				{
					need += num * 2 + 6;
				}
				RightXiaoHaoText1.text = AllManage.AllMge.Loc.Get("buttons471") + TrainingViplevel.instance.shiBing;
				RightXiaoHaoText3.text = AllManage.AllMge.Loc.Get("buttons471") + TrainingViplevel.instance.yongShi;
				RightXiaoHaoText4.text = AllManage.AllMge.Loc.Get("buttons471") + TrainingViplevel.instance.qiShi;
				RightXiaoHaoText5.text = AllManage.AllMge.Loc.Get("buttons471") + TrainingViplevel.instance.duJun;
				// Keys is a shared list. Each label clears it, adds a localization key and a
				// literal part, then SetLabelLanguageAsID writes the result to that label.
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages105");
				AllManage.AllMge.Keys.Add("\n" + ps.Stamina);
				AllManage.AllMge.SetLabelLanguageAsID(LeftText1);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages106");
				AllManage.AllMge.Keys.Add("\n" + ps.Strength);
				AllManage.AllMge.SetLabelLanguageAsID(LeftText2);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages107");
				AllManage.AllMge.Keys.Add("\n" + ps.Agility);
				AllManage.AllMge.SetLabelLanguageAsID(LeftText3);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages108");
				AllManage.AllMge.Keys.Add("\n" + ps.Intellect);
				AllManage.AllMge.SetLabelLanguageAsID(LeftText4);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages109");
				AllManage.AllMge.Keys.Add("\n" + ps.Focus);
				AllManage.AllMge.SetLabelLanguageAsID(LeftText5);
				AllManage.AllMge.Keys.Clear();
				// Here the number goes before the key, unlike the stat labels above, where the key
				// comes first.
				AllManage.AllMge.Keys.Add(string.Empty + ps.NonPoint);
				AllManage.AllMge.Keys.Add("messages110");
				AllManage.AllMge.SetLabelLanguageAsID(LabelNonPoint);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages111");
				AllManage.AllMge.Keys.Add("\n" + maxPoint);
				AllManage.AllMge.SetLabelLanguageAsID(RightText1);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages111");
				AllManage.AllMge.Keys.Add("\n" + maxPoint);
				AllManage.AllMge.SetLabelLanguageAsID(RightText2);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages111");
				AllManage.AllMge.Keys.Add("\n" + maxPoint);
				AllManage.AllMge.SetLabelLanguageAsID(RightText3);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages111");
				AllManage.AllMge.Keys.Add("\n" + maxPoint);
				AllManage.AllMge.SetLabelLanguageAsID(RightText4);
				AllManage.AllMge.Keys.Clear();
				AllManage.AllMge.Keys.Add("messages111");
				// The Focus cap is shown 1000 higher, matching getAddSX, which compares Focus
				// against maxPoint + 1000.
				AllManage.AllMge.Keys.Add("\n" + (1000 + maxPoint));
				AllManage.AllMge.SetLabelLanguageAsID(RightText5);
			}
		}
	}

	/// <summary>
	/// Resets all five slots to "_O", then marks a prefix as "_N" by comparing VIPLevel with
	/// TrainingViplevel.instance.v1 and v2. A VIPLevel below 0 still opens two slots, below v1
	/// opens three, below v2 opens four, and anything else opens all five.
	/// </summary>
	public virtual void ShowTrainingVip()
	{
		for (int i = 0; i < 5; i++)
		{
			SpriteButtons[i].spriteName = "UIH_Main_Button_O";
		}
		if (ps.VIPLevel < 0)
		{
			SpriteButtons[0].spriteName = "UIH_Main_Button_N";
			SpriteButtons[1].spriteName = "UIH_Main_Button_N";
		}
		else if (ps.VIPLevel < TrainingViplevel.instance.v1)
		{
			SpriteButtons[0].spriteName = "UIH_Main_Button_N";
			SpriteButtons[1].spriteName = "UIH_Main_Button_N";
			SpriteButtons[2].spriteName = "UIH_Main_Button_N";
		}
		else if (ps.VIPLevel < TrainingViplevel.instance.v2)
		{
			SpriteButtons[0].spriteName = "UIH_Main_Button_N";
			SpriteButtons[1].spriteName = "UIH_Main_Button_N";
			SpriteButtons[2].spriteName = "UIH_Main_Button_N";
			SpriteButtons[3].spriteName = "UIH_Main_Button_N";
		}
		else
		{
			SpriteButtons[0].spriteName = "UIH_Main_Button_N";
			SpriteButtons[1].spriteName = "UIH_Main_Button_N";
			SpriteButtons[2].spriteName = "UIH_Main_Button_N";
			SpriteButtons[3].spriteName = "UIH_Main_Button_N";
			SpriteButtons[4].spriteName = "UIH_Main_Button_N";
		}
	}

	/// <summary>
	/// Uses fixed thresholds. For example, lv 3 opens slots 1 to 4. Unlike ShowTrainingVip, a
	/// negative lv returns with every slot left as "_O".
	/// </summary>
	public virtual void ShowXunLianButton(int lv)
	{
		for (int i = 0; i < 5; i++)
		{
			SpriteButtons[i].spriteName = "UIH_Main_Button_O";
		}
		// A negative lv leaves all five slots "_O", so every Xun handler except Xun2 only shows a
		// tip.
		if (lv < 0)
		{
			return;
		}
		if (lv < 2)
		{
			SpriteButtons[0].spriteName = "UIH_Main_Button_N";
			SpriteButtons[1].spriteName = "UIH_Main_Button_N";
			SpriteButtons[2].spriteName = "UIH_Main_Button_N";
		}
		else if (lv < 4)
		{
			SpriteButtons[0].spriteName = "UIH_Main_Button_N";
			SpriteButtons[1].spriteName = "UIH_Main_Button_N";
			SpriteButtons[2].spriteName = "UIH_Main_Button_N";
			SpriteButtons[3].spriteName = "UIH_Main_Button_N";
		}
		else
		{
			SpriteButtons[0].spriteName = "UIH_Main_Button_N";
			SpriteButtons[1].spriteName = "UIH_Main_Button_N";
			SpriteButtons[2].spriteName = "UIH_Main_Button_N";
			SpriteButtons[3].spriteName = "UIH_Main_Button_N";
			SpriteButtons[4].spriteName = "UIH_Main_Button_N";
		}
	}

	/// <summary>
	/// Picks an NGUI color tag from the sign of num: red when negative, yellow at zero, green when
	/// positive. Then it appends str, a newline and num. For example, num -3 gives "[ff0000]" + str
	/// + "\n-3".
	/// </summary>
	public virtual void SetTextAsColor(UILabel lab, int num, string str)
	{
		string text = string.Empty;
		if (num < 0)
		{
			text += "[ff0000]";
		}
		else if (num == 0)
		{
			text += "[ffff00]";
		}
		else
		{
			text += "[00ff00]";
		}
		lab.text = text + str + "\n" + num;
	}

	/// <summary>
	/// Sets the legacy active flag on each object; an empty array does nothing.
	/// </summary>
	public virtual void ShowObj(bool @bool)
	{
		for (int i = 0; i < useObj.Length; i++)
		{
			useObj[i].active = @bool;
		}
	}

	/// <summary>
	/// Sums (2i + 12) for i = 0..Level inclusive. Level 0 gives 12; Level 2 gives 12 + 14 + 16 =
	/// 42. It is computed only in Start, so it does not follow later level changes.
	/// </summary>
	public virtual void GetMaxPoint()
	{
		maxPoint = 0;
		for (int i = 0; i <= UnityBuiltins.parseInt(ps.Level); i++)
		{
			maxPoint += UnityBuiltins.parseInt(i * 2) + 12;
		}
	}

	/// <summary>
	/// Trains slot 1 only if its sprite is "_N" and NonPoint is at least 12. Otherwise, while
	/// tutorial 3 is current, it gives up that tutorial, waits six frames, then calls uicl.show0().
	/// Finally it shows tips055 if the slot's sprite is not "_N", or tips059 if it is, which means
	/// NonPoint was below 12.
	/// </summary>
	public virtual IEnumerator Xun1()
	{
		if (SpriteButtons[0].spriteName == "UIH_Main_Button_N" && ps.NonPoint >= 12)
		{
			StartCoroutine_Auto(DoXunLian(1));
			yield break;
		}
		if (JiaoCheng.JiaoChengID == 3 && JiaoCheng.JiaoChengID == 3)
		{
			// The six empty yields let the give-up coroutine run for six frames before show0 is
			// called.
			StartCoroutine_Auto(JiaoCheng.GiveUpJiaoCheng("62"));
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			uicl.show0();
		}
		if (SpriteButtons[0].spriteName != "UIH_Main_Button_N")
		{
			AllManage.tsStatic.Show("tips055");
		}
		else
		{
			AllManage.tsStatic.Show("tips059");
		}
	}

	/// <summary>
	/// Has no sprite or NonPoint check and always starts DoXunLian(2).
	/// </summary>
	public virtual void Xun2()
	{
		StartCoroutine_Auto(DoXunLian(2));
	}

	/// <summary>
	/// Same flow as Xun1, for slot 3 with a NonPoint threshold of 12.
	/// </summary>
	public virtual IEnumerator Xun3()
	{
		if (SpriteButtons[2].spriteName == "UIH_Main_Button_N" && ps.NonPoint >= 12)
		{
			StartCoroutine_Auto(DoXunLian(3));
			yield break;
		}
		if (JiaoCheng.JiaoChengID == 3 && JiaoCheng.JiaoChengID == 3)
		{
			StartCoroutine_Auto(JiaoCheng.GiveUpJiaoCheng("62"));
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			uicl.show0();
		}
		if (SpriteButtons[2].spriteName != "UIH_Main_Button_N")
		{
			AllManage.tsStatic.Show("tips055");
		}
		else
		{
			AllManage.tsStatic.Show("tips059");
		}
	}

	/// <summary>
	/// Same flow as Xun1, for slot 4 with a NonPoint threshold of 12.
	/// </summary>
	public virtual IEnumerator Xun4()
	{
		if (SpriteButtons[3].spriteName == "UIH_Main_Button_N" && ps.NonPoint >= 12)
		{
			StartCoroutine_Auto(DoXunLian(4));
			yield break;
		}
		if (JiaoCheng.JiaoChengID == 3 && JiaoCheng.JiaoChengID == 3)
		{
			StartCoroutine_Auto(JiaoCheng.GiveUpJiaoCheng("62"));
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			uicl.show0();
		}
		if (SpriteButtons[3].spriteName != "UIH_Main_Button_N")
		{
			AllManage.tsStatic.Show("tips055");
		}
		else
		{
			AllManage.tsStatic.Show("tips059");
		}
	}

	/// <summary>
	/// Same flow as Xun1, for slot 5, but it requires 24 NonPoint instead of 12.
	/// </summary>
	public virtual IEnumerator Xun5()
	{
		if (SpriteButtons[4].spriteName == "UIH_Main_Button_N" && ps.NonPoint >= 24)
		{
			StartCoroutine_Auto(DoXunLian(5));
			yield break;
		}
		if (JiaoCheng.JiaoChengID == 3 && JiaoCheng.JiaoChengID == 3)
		{
			StartCoroutine_Auto(JiaoCheng.GiveUpJiaoCheng("62"));
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			yield return null;
			uicl.show0();
		}
		if (SpriteButtons[4].spriteName != "UIH_Main_Button_N")
		{
			AllManage.tsStatic.Show("tips055");
		}
		else
		{
			AllManage.tsStatic.Show("tips059");
		}
	}

	/// <summary>
	/// Sends TrainingSave(1) through the loading wrapper. ShowTrainingInfo is called directly after
	/// it is handed to RunOpenLoading, not inside the delegate.
	/// </summary>
	public virtual void xSave()
	{
		PanelStatic.StaticBtnGameManager.RunOpenLoading((Action)delegate
		{
			InRoom.GetInRoomInstantiate().TrainingSave(1);
		});
		InRoom.GetInRoomInstantiate().ShowTrainingInfo();
	}

	/// <summary>
	/// Sends TrainingSave(0) through the loading wrapper.
	/// </summary>
	public virtual void xExit()
	{
		PanelStatic.StaticBtnGameManager.RunOpenLoading((Action)delegate
		{
			InRoom.GetInRoomInstantiate().TrainingSave(0);
		});
	}

	/// <summary>
	/// Calls ps.useSetXunLian, then restores the layout Start sets up: result panel inactive at y
	/// 2000, training panel at y 290.8, result objects hidden.
	/// </summary>
	public virtual void returnSave()
	{
		ps.useSetXunLian();
		ObjSave.SetActiveRecursively(false);
		Vector3 localPosition = ObjSave.transform.localPosition;
		int num = 2000;
		localPosition.y = num;
		ObjSave.transform.localPosition = localPosition;
		Vector3 localPosition2 = ObjXunLian.transform.localPosition;
		float num2 = 290.8f;
		localPosition2.y = num2;
		ObjXunLian.transform.localPosition = localPosition2;
		ShowObj(false);
	}

	/// <summary>
	/// Closes the panel through UIControl and then calls xExit, so closing also sends
	/// TrainingSave(0).
	/// </summary>
	public virtual void XunClose()
	{
		uicl.CloseXunLian();
		xExit();
	}

	/// <summary>
	/// Builds a TrainSetting, prices it by slot id, plays the effect burst, and queues exactly one
	/// InRoom request. The request is a cost-free Training during tutorial 3 step 1, QuickTraining
	/// for id 2, or Training with negated costs otherwise.
	/// </summary>
	public virtual IEnumerator DoXunLian(int id)
	{
		TrainSetting trainSetting = new TrainSetting
		{
			id = id
		};
		if (ps == null && (bool)PlayerStatus.MainCharacter && PlayerStatus.MainCharacter != null)
		{
			ps = (PlayerStatus)((Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(PlayerStatus));
		}
		// Stops when ps is still unset even though a main character exists.
		if (!(bool)ps && (bool)PlayerStatus.MainCharacter)
		{
			yield break;
		}
		trainSetting.zhuanshi = 0;
		trainSetting.yinbi = 0;
		switch (trainSetting.id)
		{
		case 1:
			yuse = 6;
			otherYuSe = 6;
			// Integer division applies. With need 30 and NonPoint 6: 24 / 6 = 4, 4 × 40 + 500 =
			// 660. With NonPoint 36: −6 / 6 = −1, giving 460, which is raised to the 500 floor.
			trainSetting.yinbi = Mathf.Clamp((need - ps.NonPoint) / 6 * 40 + 500, 500, 4800);
			break;
		case 2:
			yuse = 16;
			otherYuSe = 16;
			trainSetting.zhuanshi = 2;
			break;
		case 3:
			yuse = 12;
			otherYuSe = 12;
			trainSetting.zhuanshi = 12;
			break;
		case 4:
			yuse = 24;
			otherYuSe = 24;
			trainSetting.zhuanshi = 20;
			break;
		case 5:
			otherYuSe = 48;
			yuse = 48;
			trainSetting.zhuanshi = 40;
			break;
		}
		DoFXing();
		// During tutorial 3, step 1, when TutorialsDetectionAsID("31") is true, the chosen id is
		// sent with zero costs.
		if (AllManage.jiaochengCLStatic.JiaoChengID == 3 && AllManage.jiaochengCLStatic.step == 1 && AllManage.InvclStatic.TutorialsDetectionAsID("31"))
		{
			PanelStatic.StaticBtnGameManager.RunOpenLoading((Action)delegate
			{
				InRoom.GetInRoomInstantiate().Training(trainSetting.id, 0, 0);
			});
		}
		else if (trainSetting.id == 2)
		{
			PanelStatic.StaticBtnGameManager.RunOpenLoading((Action)delegate
			{
				InRoom.GetInRoomInstantiate().QuickTraining();
			});
		}
		else
		{
			PanelStatic.StaticBtnGameManager.RunOpenLoading((Action)delegate
			{
				// Costs are sent as negative amounts, for example yinbi 660 becomes −660.
				InRoom.GetInRoomInstantiate().Training(trainSetting.id, trainSetting.yinbi * -1, trainSetting.zhuanshi * -1);
			});
		}
	}

	/// <summary>
	/// Refreshes NonPoint from GetBDInfoInt (default 0), then switches to the result layout:
	/// ObjSave is active at y 577 and ObjXunLian is parked at y 2000. It then writes it[0] to it[4]
	/// into the middle labels, so it needs at least five entries.
	/// </summary>
	public virtual void returnSetTextAsColor(int[] it)
	{
		ps.NonPoint = ps.GetBDInfoInt("NonPoint", 0);
		ObjSave.SetActiveRecursively(true);
		Vector3 localPosition = ObjSave.transform.localPosition;
		int num = 577;
		localPosition.y = num;
		ObjSave.transform.localPosition = localPosition;
		Vector3 localPosition2 = ObjXunLian.transform.localPosition;
		int num2 = 2000;
		localPosition2.y = num2;
		ObjXunLian.transform.localPosition = localPosition2;
		ShowObj(true);
		SetTextAsColor(MidText1, it[0], "耐力");
		SetTextAsColor(MidText2, it[1], "力量");
		SetTextAsColor(MidText3, it[2], "敏捷");
		SetTextAsColor(MidText4, it[3], "智力");
		SetTextAsColor(MidText5, it[4], "专注");
	}

	/// <summary>
	/// ProID (1 to 3) and lent (0 to 2) choose which stats get random deltas; other values leave it
	/// untouched. Entries a branch does not assign keep the caller's values. Rows[0] of
	/// InventoryControl.yt must exist. Integer Random.Range excludes its max: with point 12, the
	/// inner roll picks a lower bound in −6..5, and the outer roll picks between that bound and 6.
	/// </summary>
	public virtual int[] getAddSX(int[] it, int ProID, int lent, int point, int useP)
	{
		if (ps == null && (bool)PlayerStatus.MainCharacter && PlayerStatus.MainCharacter != null)
		{
			ps = (PlayerStatus)((Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(PlayerStatus));
		}
		switch (ProID)
		{
		case 1:
			if (lent == 0)
			{
				// A stat currently above maxPoint is capped to a delta of 0 or less; a stat below
				// the player's Level is floored to 0 or more.
				it[0] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) > maxPoint)
				{
					it[0] = Mathf.Clamp(it[0], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[0] = Mathf.Clamp(it[0], 0, 999);
				}
				// This stat's upper bound is point / 2 minus the delta already rolled for Stamina,
				// which keeps the running total from growing unchecked.
				it[1] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[0]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Strength"].YuanColumnText) > maxPoint)
				{
					it[1] = Mathf.Clamp(it[1], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Strength"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[1] = Mathf.Clamp(it[1], 0, 999);
				}
				it[2] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[1]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) > maxPoint)
				{
					it[2] = Mathf.Clamp(it[2], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[2] = Mathf.Clamp(it[2], 0, 999);
				}
				it[3] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[2]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Intellect"].YuanColumnText) > maxPoint)
				{
					it[3] = Mathf.Clamp(it[3], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Intellect"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[3] = Mathf.Clamp(it[3], 0, 999);
				}
				// Focus takes the remainder, so before clamping all five deltas sum to useP. For
				// example, useP 12 with deltas 3, −1, 2 and 4 gives Focus 4.
				it[4] = useP - it[0] - it[1] - it[2] - it[3];
				// Focus bounds are offset by 1000 on both sides, compared with the other stats.
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) > maxPoint + 1000)
				{
					it[4] = Mathf.Clamp(it[4], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level) + 1000)
				{
					it[4] = Mathf.Clamp(it[4], 0, 999);
				}
			}
			else if (lent == 1)
			{
				// With lent 1, only Stamina, Strength and Agility are rolled; Intellect keeps its
				// passed value and is not subtracted from Focus.
				it[0] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) > maxPoint)
				{
					it[0] = Mathf.Clamp(it[0], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[0] = Mathf.Clamp(it[0], 0, 999);
				}
				it[1] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[0]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Strength"].YuanColumnText) > maxPoint)
				{
					it[1] = Mathf.Clamp(it[1], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Strength"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[1] = Mathf.Clamp(it[1], 0, 999);
				}
				it[2] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[1]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) > maxPoint)
				{
					it[2] = Mathf.Clamp(it[2], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[2] = Mathf.Clamp(it[2], 0, 999);
				}
				it[4] = useP - it[0] - it[1] - it[2];
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) > maxPoint + 1000)
				{
					it[4] = Mathf.Clamp(it[4], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level) + 1000)
				{
					it[4] = Mathf.Clamp(it[4], 0, 999);
				}
			}
			else if (lent == 2)
			{
				// With lent 2, only Stamina and Strength are rolled before Focus takes the
				// remainder.
				it[0] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) > maxPoint)
				{
					it[0] = Mathf.Clamp(it[0], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[0] = Mathf.Clamp(it[0], 0, 999);
				}
				it[1] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[0]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Strength"].YuanColumnText) > maxPoint)
				{
					it[1] = Mathf.Clamp(it[1], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Strength"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[1] = Mathf.Clamp(it[1], 0, 999);
				}
				it[4] = useP - it[0] - it[1];
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) > maxPoint + 1000)
				{
					it[4] = Mathf.Clamp(it[4], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level) + 1000)
				{
					it[4] = Mathf.Clamp(it[4], 0, 999);
				}
			}
			break;
		// ProID 2 matches ProID 1 for lent 0 and 1; with lent 2 it rolls Stamina and Agility
		// instead of Stamina and Strength.
		case 2:
			if (lent == 0)
			{
				it[0] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) > maxPoint)
				{
					it[0] = Mathf.Clamp(it[0], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[0] = Mathf.Clamp(it[0], 0, 999);
				}
				it[1] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[0]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Strength"].YuanColumnText) > maxPoint)
				{
					it[1] = Mathf.Clamp(it[1], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Strength"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[1] = Mathf.Clamp(it[1], 0, 999);
				}
				it[2] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[1]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) > maxPoint)
				{
					it[2] = Mathf.Clamp(it[2], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[2] = Mathf.Clamp(it[2], 0, 999);
				}
				it[3] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[2]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Intellect"].YuanColumnText) > maxPoint)
				{
					it[3] = Mathf.Clamp(it[3], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Intellect"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[3] = Mathf.Clamp(it[3], 0, 999);
				}
				it[4] = useP - it[0] - it[1] - it[2] - it[3];
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) > maxPoint + 1000)
				{
					it[4] = Mathf.Clamp(it[4], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level) + 1000)
				{
					it[4] = Mathf.Clamp(it[4], 0, 999);
				}
			}
			else if (lent == 1)
			{
				it[0] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) > maxPoint)
				{
					it[0] = Mathf.Clamp(it[0], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[0] = Mathf.Clamp(it[0], 0, 999);
				}
				it[1] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[0]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Strength"].YuanColumnText) > maxPoint)
				{
					it[1] = Mathf.Clamp(it[1], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Strength"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[1] = Mathf.Clamp(it[1], 0, 999);
				}
				it[2] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[1]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) > maxPoint)
				{
					it[2] = Mathf.Clamp(it[2], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[2] = Mathf.Clamp(it[2], 0, 999);
				}
				it[4] = useP - it[0] - it[1] - it[2];
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) > maxPoint + 1000)
				{
					it[4] = Mathf.Clamp(it[4], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level) + 1000)
				{
					it[4] = Mathf.Clamp(it[4], 0, 999);
				}
			}
			else if (lent == 2)
			{
				// The Agility bound below reads it[1], which this branch does not assign, so it
				// uses the value the caller passed in.
				it[0] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) > maxPoint)
				{
					it[0] = Mathf.Clamp(it[0], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[0] = Mathf.Clamp(it[0], 0, 999);
				}
				it[2] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[1]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) > maxPoint)
				{
					it[2] = Mathf.Clamp(it[2], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[2] = Mathf.Clamp(it[2], 0, 999);
				}
				it[4] = useP - it[0] - it[2];
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) > maxPoint + 1000)
				{
					it[4] = Mathf.Clamp(it[4], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level) + 1000)
				{
					it[4] = Mathf.Clamp(it[4], 0, 999);
				}
			}
			break;
		// ProID 3 rolls all four stats for lent 0, Stamina, Agility and Intellect for lent 1, and
		// Stamina and Intellect for lent 2.
		case 3:
			if (lent == 0)
			{
				it[0] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) > maxPoint)
				{
					it[0] = Mathf.Clamp(it[0], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[0] = Mathf.Clamp(it[0], 0, 999);
				}
				it[1] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[0]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Strength"].YuanColumnText) > maxPoint)
				{
					it[1] = Mathf.Clamp(it[1], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Strength"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[1] = Mathf.Clamp(it[1], 0, 999);
				}
				it[2] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[1]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) > maxPoint)
				{
					it[2] = Mathf.Clamp(it[2], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[2] = Mathf.Clamp(it[2], 0, 999);
				}
				it[3] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[2]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Intellect"].YuanColumnText) > maxPoint)
				{
					it[3] = Mathf.Clamp(it[3], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Intellect"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[3] = Mathf.Clamp(it[3], 0, 999);
				}
				it[4] = useP - it[0] - it[1] - it[2] - it[3];
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) > maxPoint + 1000)
				{
					it[4] = Mathf.Clamp(it[4], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level) + 1000)
				{
					it[4] = Mathf.Clamp(it[4], 0, 999);
				}
			}
			else if (lent == 1)
			{
				it[0] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) > maxPoint)
				{
					it[0] = Mathf.Clamp(it[0], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[0] = Mathf.Clamp(it[0], 0, 999);
				}
				it[2] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[1]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) > maxPoint)
				{
					it[2] = Mathf.Clamp(it[2], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Agility"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[2] = Mathf.Clamp(it[2], 0, 999);
				}
				it[3] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[2]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Intellect"].YuanColumnText) > maxPoint)
				{
					it[3] = Mathf.Clamp(it[3], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Intellect"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[3] = Mathf.Clamp(it[3], 0, 999);
				}
				it[4] = useP - it[0] - it[3] - it[2];
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) > maxPoint + 1000)
				{
					it[4] = Mathf.Clamp(it[4], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level) + 1000)
				{
					it[4] = Mathf.Clamp(it[4], 0, 999);
				}
			}
			else if (lent == 2)
			{
				it[0] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) > maxPoint)
				{
					it[0] = Mathf.Clamp(it[0], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Stamina"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[0] = Mathf.Clamp(it[0], 0, 999);
				}
				it[3] = UnityEngine.Random.Range(UnityEngine.Random.Range(0 - point / 2, point / 2), point / 2 - it[2]);
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Intellect"].YuanColumnText) > maxPoint)
				{
					it[3] = Mathf.Clamp(it[3], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Intellect"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level))
				{
					it[3] = Mathf.Clamp(it[3], 0, 999);
				}
				it[4] = useP - it[0] - it[3];
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) > maxPoint + 1000)
				{
					it[4] = Mathf.Clamp(it[4], -999, 0);
				}
				if (UnityBuiltins.parseInt(InventoryControl.yt.Rows[0]["Focus"].YuanColumnText) < UnityBuiltins.parseInt(ps.Level) + 1000)
				{
					it[4] = Mathf.Clamp(it[4], 0, 999);
				}
			}
			break;
		}
		// Returns the its field. The computed deltas are in the array the caller passed as it.
		return its;
	}

	/// <summary>
	/// Starts show0 of AllManage.UIALLPCStatic as a coroutine; the Xun handlers instead call
	/// uicl.show0 directly.
	/// </summary>
	public virtual void CloseXunLian()
	{
		StartCoroutine_Auto(AllManage.UIALLPCStatic.show0());
	}

	public virtual void OpenHelp()
	{
		ObjHelp.enabled = true;
	}

	public virtual void CloseHelp()
	{
		ObjHelp.enabled = false;
	}
}
