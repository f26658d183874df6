/*
 * Serves as a scene-wide hub for UI and gameplay scripts. Awake copies inspector-assigned
 * references into static fields so other scripts can reach them without a lookup, and Start waits
 * one second before showing a panel or a level-up tip left pending by flags from an earlier scene.
 * Several request methods store a target GameObject and a method name in the entry of a
 * serializable array whose type matches, open the loading screen, and send a request through
 * InRoom; the matching Return method later delivers the result to that target through SendMessage.
 * Money use is queued: UseMoney enqueues, realUseMoney sends one request at a time and waits for
 * the server's reply, and Update restarts the queue every two seconds. Smaller helpers handle soul
 * level and experience arithmetic, quality color tags, localized label text and fixed item grants.
 */
using System;
using UnityEngine;
using System.Collections;
using yuan;
using yuan.YuanPhoton;
[Serializable]
public class AllManage : Song
{
    /// <summary>
    /// Set in Awake to the live instance; other methods here reach Loc through it.
    /// </summary>
    [NonSerialized]
    public static AllManage AllMge;
    private UIControl uicl;
    [NonSerialized]
    public static UIControl UICLStatic;//人物UI脚本
    private InventoryControl invcl;
    [NonSerialized]
    public static InventoryControl InvclStatic;//物品栏UI
    private UIAllPanelControl uiallPC;
    [NonSerialized]
    public static UIAllPanelControl UIALLPCStatic;//主界面UI
    private TaskJiaoChengControl jiaochengCL;
    [NonSerialized]
    public static TaskJiaoChengControl jiaochengCLStatic;//主线教程
    private TiShi ts;
    [NonSerialized]
    public static TiShi tsStatic;//提示界面
    private QueRen qr;
    [NonSerialized]
    public static QueRen qrStatic;//确认界面
    private UseItemNum uus;
    [NonSerialized]
    public static UseItemNum uusStatic;//使用物品界面控制
    private DungeonControl dungcl;
    [NonSerialized]
    public static DungeonControl dungclStatic;//副本界面控制
    private MainTaskWork mtw;
    [NonSerialized]
    public static MainTaskWork mtwStatic;//地下城玩法
    private ItemMove ItMove;
    [NonSerialized]
    public static ItemMove ItMoveStatic;//移动物品
    private PlayerUIControl PlyUICl;
    [NonSerialized]
    public static PlayerUIControl PlyUIClStatic;//客户端的玩家UI
    public Camera uicam;
    [NonSerialized]
    public static Camera uicamStatic;
    public Camera uicam2;
    [NonSerialized]
    public static Camera uicam2Static;
    public UISprite quanSoul;//派系图标
    [NonSerialized]
    public static UISprite quanSoulStatic;//派系图标
    public BtnGameManager yuanBM;    //载入界面
    [NonSerialized]
    public static BtnGameManager yuanBMStatic;//载入界面
    public BtnGameManagerBack btnGMB;   //返回主程界面
    [NonSerialized]
    public static BtnGameManagerBack btnGMBStatic;   //返回主程界面
    private ButtonForwardInfo btnInfo;   //传送界面
    [NonSerialized]
    public static ButtonForwardInfo btnInfoStatic;   //返回主程界面
    private PlayerDead pDead;//角色死亡界面
    [NonSerialized]
    public static PlayerDead pDeadStatic;//角色死亡界面
    public UISprite pvpQuan;//Pvp派系Title
    [NonSerialized]
    public static UISprite pvpQuanStatic;//Pvp派系Title
    private SkillControl SkillCL;
    [NonSerialized]
    public static SkillControl SkillCLStatic;//技能界面
    private WaKControl WakCL;
    [NonSerialized]
    public static WaKControl WakCLStatic;//挖矿技能
    private ArenaControl areCL;
    [NonSerialized]
    public static ArenaControl areCLStatic;//竞技场玩法
    public TimeDaoJi timeDJ;
    [NonSerialized]
    public static TimeDaoJi timeDJStatic;//倒计时
    public TimeDaoJi SaoDangDJ;
    [NonSerialized]
    public static TimeDaoJi SaoDangDJstatic;//扫荡倒计时
    private InventoryProduceControl inventoryProduce;
    [NonSerialized]
    public static InventoryProduceControl inventoryProduceStatic;//制作界面静态
    private CookControl cookCL;
    [NonSerialized]
    public static CookControl cookCLStatic;//烹饪静态
    private LabelLinkItemInfo yuaninfo;
    [NonSerialized]
    public static LabelLinkItemInfo yuaninfoStatic;//物品TIPS
    public Texture Noisemap;
    [NonSerialized]
    public static Texture NoisemapStatic;
    private TestButton AttackButton;
    [NonSerialized]
    public static TestButton AttackButtonStatic;//攻击确认
    private SoulControl SoulCL;
    [NonSerialized]
    public static SoulControl SoulCLStatic;//灵息穿戴
    private string Language = null;//语言ID  
    [NonSerialized]
    public static CardControl CardCLStatic;//卡牌界面控制变量
    [NonSerialized]
    public static Minimap mmp;
    public PersonSkill[] personSkills;
    [NonSerialized]
    public static SkillObjectDetails SkillObjDet;//技能详细信息
    public NGUIJoystick NGUIJoy;
    [NonSerialized]
    public static NGUIJoystick NGUIJoyStatic;
    [NonSerialized]
    public static NPCControl npcclStatic;//NPC界面
    [NonSerialized]
    public static PlayerStatus psStatic;//用户静态
    [NonSerialized]
    public static TaskInfoList taskILStatic;//任务静态
    [NonSerialized]
    public static MonsterUIControl MonsterUICLStatic;
    [NonSerialized]
    public static InventoryCangku invCangKuStatic;
    [NonSerialized]
    public static ButtonMessageControl buttonMessCL;//操作完成
    [NonSerialized]
    public static ExhibitionControl exhbtControl;
    [NonSerialized]
    public static StoreItemControl storeItemCL;//工资
    [NonSerialized]
    public static EquipmentBreakdownControl equipBreakCL;//装备分解
    [NonSerialized]
    public static TipsControl tipclStatic;//人物tips动画
    [NonSerialized]
    public static ActionProgressControl actionProCL;//客户端动作进度条
    [NonSerialized]
    public static PlayerAI pAIStatic;//自动寻路静态
    public string[] publicMapNameList;
    [NonSerialized]
    public static BuyStoreControl buyStoreControl;
    [NonSerialized]
    public static CreatAndFriendTeam creatFriendTeam;
    [NonSerialized]
    public static EverydayAnimAction everyDayAction;
    public SkillControl useSkillcl;
    public Transform mainCamera;
    [NonSerialized]
    public static Transform mainCameraStatic;//主相机
    public GameObject NpcName;
    [NonSerialized]
    public static GameObject NpcNameStatic;
    [NonSerialized]
    public static Storycamera camStoryStatic;
    [NonSerialized]
    public static TaskSceneIcon stictaskSceneIcon;  //地图上的任务提示
    public GameObject btnYingMo;//打开英魔界面的按钮
    public GameObject btnFish;//打开钓鱼界面的按钮
    public GameObject btnSoul;
    [NonSerialized]
    public static NewUseItemControl newUseItemCLStatic;  //使用物品
    [NonSerialized]
    public static RPCAll rpcalStatic;
    public bool isGoto;
    /// <summary>
    /// These static flags survive scene loads and are read and cleared by Start in the next scene.
    /// </summary>
    [NonSerialized]
    public static bool isDie;
    [NonSerialized]
    public static bool isUpgrade;
    [NonSerialized]
    public static bool isOutMainMap;
    [NonSerialized]
    public static int TimeXuepingNum;
    /// <summary>
    /// Awake resets inv, bagit and realit to null and points obj at this GameObject, so values from
    /// a previous scene do not carry over.
    /// </summary>
    [NonSerialized]
    public static InventoryItem inv;
    [NonSerialized]
    public static GameObject obj;
    [NonSerialized]
    public static BagItem bagit;
    [NonSerialized]
    public static BagItem realit;
    //***********************************************************************************
    public override void Awake()
    {
        // Only the fields assigned from inspector references are copied here; the other statics in
        // this class are not assigned in Awake.
        mainCameraStatic = mainCamera;
        NpcNameStatic = NpcName;
        NGUIJoyStatic = NGUIJoy;//摇杆脚本静态变量意义是
        AllMge = this;
        SaoDangDJstatic = SaoDangDJ;
        timeDJStatic = timeDJ;
        pvpQuanStatic = pvpQuan;

        btnGMBStatic = btnGMB;
        yuanBMStatic = yuanBM;
        quanSoulStatic = quanSoul;  //派系图标  
        uicamStatic = uicam;
        uicam2Static = uicam2;
        NoisemapStatic = Noisemap;
        inv = null;
        obj = gameObject;
        bagit = null;
        realit = null;
    }
    /// <summary>
    /// Runs once, one second after the scene starts. It is skipped if isGoto is already true or the
    /// loaded level is "Loading 1". The &amp;&amp; binds tighter than ||, so panel 49 opens when
    /// isDie is set, or when TimeXuepingNum is nonzero and isOutMainMap is true. Either way a
    /// pending level-up tip is shown only in the main city map type. Any exception inside is
    /// swallowed, so a missing static reference leaves the tip unshown without an error.
    /// </summary>
    public override IEnumerator Start()
    {
        bool c = true;
        yield return new WaitForSeconds(1f);
        try
        {
            if (!isGoto && Application.loadedLevelName != "Loading 1")
            {
                // Set before the checks so a later call on the same instance does nothing.
                isGoto = true;
                if (isDie || TimeXuepingNum != 0 && isOutMainMap == c)
                {
                    isDie = false;
                    TimeXuepingNum = 0;
                    isOutMainMap = false;
                    StartCoroutine(UIALLPCStatic.show49());
                    if (isUpgrade && UIControl.mapType == MapType.zhucheng)
                    {
                        isUpgrade = false;
                        tipclStatic.ShowUpgrade(psStatic.Level);
                    }
                }
                else if (isUpgrade && UIControl.mapType == MapType.zhucheng)
                {
                    isUpgrade = false;
                    tipclStatic.ShowUpgrade(psStatic.Level);
                }
            }
        }
        catch (Exception) { }
    }
    /// <summary>
    /// Holds the localization keys that SetLabelLanguageAsID joins into one label text.
    /// </summary>
    public UnityScript.Lang.Array Keys = new UnityScript.Lang.Array { typeof(string) };//存储多个YLanguage的ID
    private string Val = "";
    private string OldVal = "";
    /// <summary>
    /// 通过YLanguage的ID设置文字
    /// </summary>
    /// <param name="Lab"></param>文字內容空间组件
    public virtual void SetLabelLanguageAsID(UILabel Lab)
    {
        // Returns without changes when the label is missing. Otherwise it saves the old text in
        // OldVal, clears the label and appends Loc.Get of each key in order. For example, keys A
        // and B give the text Get(A)+Get(B).
        if (!Lab) return;
        OldVal = Lab.text;
        Lab.text = "";
        for (var a = 0; a < Keys.Count; a++)
        {
            Val = Loc.Get((string)Keys[a]);
            Lab.text += Val;
        }
    }

    public Localization Loc;

    /// <summary>
    /// Each entry binds one CostPowerType to the callback stored by TipsNewPower and used by
    /// ReturnTipsPower.
    /// </summary>
    public CostPowerReturnObject[] powerTipsReturnObj;//检查玩家的体力是否合法（是否可以使用点冒体力）
    /// <summary>
    /// 检查玩家的体力是否合法（是否可以使用体力） 
    /// </summary>
    /// <param name="type">扣除体力类型</param>
    /// <param name="num1">类型1</param>
    /// <param name="num2">类型2</param>
    /// <param name="itemID">做回调的物品ID</param>
    /// <param name="obj">做回调的对象</param>
    /// <param name="functionName">做回调的函数</param>
    public virtual void TipsNewPower(CostPowerType type, int num1, int num2, string itemID, GameObject obj, string functionName)
    {
        int i;
        // There is no break, so every entry with the same type gets the new callback. If no entry
        // matches, the request is still sent but the reply has no target.
        for (i = 0; i < this.powerTipsReturnObj.Length; i++)
            if (type == this.powerTipsReturnObj[i].type)
            {
                this.powerTipsReturnObj[i].functionName = functionName;
                this.powerTipsReturnObj[i].obj = obj;
            }
        // The server call runs inside RunOpenLoading's delegate, so it happens after the loading
        // view is opened.
        PanelStatic.StaticBtnGameManager.RunOpenLoading(delegate()
        {
            InRoom.GetInRoomInstantiate().Showstrength(type, num1, num2, itemID);
        });
    }

    /// <summary>
    /// Expects objs[0] to be the CostPowerType. Only objs[2] is passed to the callback, as its
    /// single argument.
    /// </summary>
    public virtual void ReturnTipsPower(object[] objs)
    {
        CostPowerType type = new CostPowerType();
        type = (CostPowerType)objs[0];
        for (int i = 0; i < this.powerTipsReturnObj.Length; i++)
            if (type == this.powerTipsReturnObj[i].type)
            {
                this.powerTipsReturnObj[i].obj.SendMessage(this.powerTipsReturnObj[i].functionName, objs[2], SendMessageOptions.DontRequireReceiver);
            }
    }

    //检查玩家的体力是否合法（是否可以使用体力）
    public CostPowerReturnObject[] powerReturnObj;//检查玩家的体力是否合法（是否可以使用点冒体力）
    /// <summary>
    /// 检查玩家的体力是否合法（是否可以使用体力） 
    /// </summary>
    /// <param name="type">扣除体力类型</param>
    /// <param name="num1">类型1</param>
    /// <param name="num2">类型2</param>
    /// <param name="itemID">做回调的物品ID</param>
    /// <param name="obj">做回调的对象</param>
    /// <param name="functionName">做回调的函数</param>
    public virtual void CostNewPower(CostPowerType type, int num1, int num2, string itemID, GameObject obj, string functionName)
    {
        int i;
        for (i = 0; i < this.powerReturnObj.Length; i++)
            if (type == this.powerReturnObj[i].type)
            {
                this.powerReturnObj[i].functionName = functionName;
                this.powerReturnObj[i].obj = obj;
            }
        PanelStatic.StaticBtnGameManager.RunOpenLoading(delegate()
        {
            InRoom.GetInRoomInstantiate().Coststrength(type, num1, num2, itemID);
        });
    }

    /// <summary>
    /// Entries whose target has been destroyed or never set are skipped. The callback is invoked
    /// with no argument.
    /// </summary>
    public virtual void ReturnCostPower(CostPowerType type)
    {
        for (int i = 0; i < this.powerReturnObj.Length; i++)
            if (type == this.powerReturnObj[i].type && this.powerReturnObj[i].obj != null)
            {
                this.powerReturnObj[i].obj.SendMessage(this.powerReturnObj[i].functionName, SendMessageOptions.DontRequireReceiver);
            }
    }

    public UseMoneyReturnObject[] allReturnTips;//检查玩家的金钱是否合法（是否可以使用金钱）
    /// <summary>
    /// 检查玩家的金钱是否合法（是否可以使用金钱） 
    /// </summary>
    /// <param name="type">扣除金钱类型</param>
    /// <param name="num1">类型1</param>
    /// <param name="num2">类型2</param>
    /// <param name="itemID">做回调的物品ID</param>
    /// <param name="obj">做回调的对象</param>
    /// <param name="functionName">做回调的函数（函数签名固定：void 函数名(int code,int mon,int bou,int zho)）</param>
    public virtual void TipsMoney(UseMoneyType type, int num1, int num2, string itemID, GameObject obj, string functionName)
    {
        int i;
        // Same binding pattern as TipsNewPower, but for money checks. The callback is later sent
        // the whole reply array.
        for (i = 0; i < this.allReturnTips.Length; i++)
            if (type == this.allReturnTips[i].type)
            {
                this.allReturnTips[i].functionName = functionName;
                this.allReturnTips[i].obj = obj;
            }
        PanelStatic.StaticBtnGameManager.RunOpenLoading(delegate()
        {
            InRoom.GetInRoomInstantiate().ShowALLMoney(type, num1, num2, itemID);
        });
    }

    /// <summary>
    /// Expects at least five elements: type, code, mon, bou and zho as ints. A shorter array or
    /// other element types make the casts throw before any callback runs. The unpacked ints are not
    /// passed on; the callback receives the original objs array as one argument.
    /// </summary>
    public virtual void ReturnUseTips(object[] objs)
    {
        UseMoneyType type = new UseMoneyType();
        type = (UseMoneyType)objs[0];
        int code = (int)objs[1];
        int mon = (int)objs[2];
        int bou = (int)objs[3];
        int zho = (int)objs[4];
        for (int i = 0; i < this.allReturnTips.Length; i++)
            if (type == this.allReturnTips[i].type && this.allReturnTips[i].obj != null)
            {
                this.allReturnTips[i].obj.SendMessage(this.allReturnTips[i].functionName, objs, SendMessageOptions.DontRequireReceiver);
            }
    }


    public UseMoneyReturnObject[] allReturnObj;//检查玩家的金钱是否合法（是否可以使用金钱）
    /// <summary>
    /// 检查玩家的金钱是否合法（是否可以使用金钱） 
    /// </summary>
    /// <param name="type">扣除金钱类型</param>
    /// <param name="num1">类型1</param>
    /// <param name="num2">类型2</param>
    /// <param name="itemID">做回调的物品ID</param>
    /// <param name="obj">做回调的对象</param>
    /// <param name="functionName">做回调的函数（函数签名固定：void 函数名(int code,int mon,int bou,int zho)）</param>
    public virtual void UseNewMoney(UseMoneyType type, int num1, int num2, string itemID, GameObject obj, string functionName)
    {
        int i;
        for (i = 0; i < this.allReturnObj.Length; i++)
            if (type == this.allReturnObj[i].type)
            {
                this.allReturnObj[i].functionName = functionName;
                this.allReturnObj[i].obj = obj;
            }
        PanelStatic.StaticBtnGameManager.RunOpenLoading(delegate()
        {
            InRoom.GetInRoomInstantiate().UseMoney(type, num1, num2, itemID);
        });
    }

    /// <summary>
    /// Unlike the other Return methods, this one stops at the first matching entry with a live
    /// target. For buyItemFromNpc it also restarts the inventory reload coroutine after the
    /// callback.
    /// </summary>
    public virtual void ReturnUseMoney(UseMoneyType type)
    {
        for (int i = 0; i < this.allReturnObj.Length; i++)
            if (type == this.allReturnObj[i].type && this.allReturnObj[i].obj != null)
            {
                this.allReturnObj[i].obj.SendMessage(this.allReturnObj[i].functionName, SendMessageOptions.DontRequireReceiver);
                if (type == UseMoneyType.buyItemFromNpc)
                    StartCoroutine(InvclStatic.ReInitItem());
                break;
            }
    }
    //主要逻辑是用户可以快速购买而不会提示错误，即使服务器反应特别慢
    //第一个参数：消费的类型（木材，铜，金钱）
    //第二个参数：消费的数量
    //第三个参数：回调对象
    //第四个参数：回调函数（当服务器返回后执行回调）
    public int ptime = 0;
    /// <summary>
    /// True while realUseMoney is handling an item. It blocks both a second coroutine and Update's
    /// retry.
    /// </summary>
    private bool isMoneying = false;
    //此函数完全透明不用考虑对错
    public UnityScript.Lang.Array ArrayMoney = new UnityScript.Lang.Array();
    /// <summary>
    /// 此函数完全透明不用考虑对错
    /// </summary>
    /// <param name="mon">金钱数量</param>
    /// <param name="blo">铜钱数量</param>
    /// <param name="type">消费类型</param>
    /// <param name="object">回调对象</param>
    /// <param name="returnFunction">回调函数</param>
    public virtual void UseMoney(int mon, int blo, UseMoneyType type, GameObject @object, string returnFunction)
    {
        MoneyClass mcs = null;
        mcs = new MoneyClass();
        mcs.mon = (mon);
        mcs.blo = (blo);
        mcs.type = (type);
        mcs.@object = (@object);
        mcs.returnFunction = (returnFunction);
        ArrayMoney.Add(mcs);
        StartCoroutine(realUseMoney());
    }

    public virtual void Update()
    {

        // Acts as a retry timer. At most every two seconds it restarts the queue when items remain
        // and nothing is in progress.
        if (Time.time > ptime && !isMoneying)
        {
            ptime = (int)(Time.time + 2);
            if (ArrayMoney.Count > 0)
                StartCoroutine(realUseMoney());
        }
    }

    /// <summary>
    /// The screen baffle stays on for each item until the server replies, which blocks further
    /// input while a request is outstanding. The wait loop yields every frame until
    /// YuanBack.isUpate turns false. Only return code 0 triggers the caller's callback; other codes
    /// remove the item silently.
    /// </summary>
    public virtual IEnumerator realUseMoney()
    {
        //用户正在处理队列直接返回
        if (isMoneying)
            yield break;

        int i;
        for (i = 0; i < ArrayMoney.Count; i++)
        {
            //开始队列处理
            isMoneying = true;
            //队列处理界面阻断开启
            tsStatic.RefreshBaffleOn();
            //临时变量
            MoneyClass mc = null;
            object val;
            mc = new MoneyClass();
            val = ArrayMoney[i];
            // Array elements come back as object. Anything that is not already a MoneyClass is
            // converted through the Boo runtime before the cast.
            if (!(val is MoneyClass)) val = Boo.Lang.Runtime.RuntimeServices.Coerce(val, typeof(MoneyClass));
            mc = ((MoneyClass)(val));
            //记录对象
            YuanBackInfo YuanBack = null;
            // Request key is the type name plus the current time, which sets apart requests of the
            // same type sent at different times.
            YuanBack = new YuanBackInfo(mc.type.ToString() + Time.time.ToString());
            //设置参数
            mc.mon *= -1;
            mc.blo *= -1;
            //发起请求
            InRoom.GetInRoomInstantiate().ClientMoney(ToInt.IntToStr(mc.mon), ToInt.IntToStr(mc.blo), YuanBack);
            //死等直到回调（服务器返回了）
            while (YuanBack != null && YuanBack.isUpate)
                yield return null;

            //获取操作状态
            short errCode = YuanBack.opereationResponse.ReturnCode;
            //申请成功
            if (errCode == 0)
            {
                if (mc != null)
                {
                    if (mc.@object)
                    {
                        mc.@object.SendMessage(mc.returnFunction, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }//金钱不足
            else if (errCode == 13 || errCode == 12)
            {
            }
            else if (errCode == 3)
            {
            }//玩家正在处理数据，操作失败
            // The item is removed whatever the return code, so a failed request is not retried.
            if (ArrayMoney != null)
                ArrayMoney.Remove(ArrayMoney[i]);

            //隐藏界面阻断
            tsStatic.RefreshBaffleOff();
            //关闭队列
            isMoneying = false;
        }
    }



    public virtual void ActivitySet()
    {
        // Sends a fixed activity id string to the server.
        InRoom.GetInRoomInstantiate().JoinActivity("5");
    }
    public virtual void qingqiuzhanchang() //要求进入战场
    {
        InRoom.GetInRoomInstantiate().BattlefieldInfo();
    }
    public virtual void addyu()
    {
        // Adds one item with a fixed ID string to the bag through the inventory UI.
        InvclStatic.AddBagItemAsID("y210433315172000000000000");
    }

    public virtual void addKuangshi()   // 加矿石
    {
        InvclStatic.AddBagItemAsID("y425431325272000000000000");
    }
    //灵息提升等级
    public virtual int[] SoulAddLevel(int nowQual, int nowLevel, int plusLevel)
    {
        // Levels run from 0 to 99 and quality is capped at 4. Example: quality 2, level 95, plus
        // 10 gives a total of 105, so the level becomes 5. The loop runs once, 105 to 6, and
        // raises quality to 3, giving [3,5]. A sum of 99 or less is simply added.
        int[] result = new int[2];
        int plusLevel1 = 0;
        if (nowLevel + plusLevel > 99)
        {
            plusLevel1 = nowLevel + plusLevel;
            nowLevel = (int)(plusLevel1 % 100);
            for (; plusLevel1 > 99; plusLevel1 -= 99)
                if (nowQual < 4)
                    nowQual++;
        }
        else
            nowLevel += plusLevel;
        result[0] = nowQual;
        result[1] = nowLevel;
        return result;
    }
    //灵息提升等级
    public virtual int[] SoulAddExp(int nowQual, int nowLevel, int nowExp, int plusExp)
    {
        // Experience wraps at 100, and each full 100 calls SoulAddLevel for one level. Example:
        // exp 90 plus 120 is 210, so exp becomes 10. The loop runs for 210 and 110, adding two
        // levels, which may carry into quality. Returns [quality, level, exp].
        int[] result = new int[3];
        int[] lQuailty = new int[2];
        int plusExp1 = 0;
        if (nowExp + plusExp > 99)
        {
            plusExp1 = nowExp + plusExp;
            nowExp = (int)(plusExp1 % 100);
            for (; plusExp1 > 99; plusExp1 -= 100)
            {
                lQuailty = SoulAddLevel(nowQual, nowLevel, 1);
                nowQual = lQuailty[0];
                nowLevel = lQuailty[1];
            }
        }
        else
            nowExp += plusExp;
        result[0] = nowQual;
        result[1] = nowLevel;
        result[2] = nowExp;
        return result;
    }
    public virtual void TipsUpLevel(int plus, Transform point)
    {
        // Shows the localized message with the amount appended and spawns effect 13 at the given
        // point at the same time.
        tsStatic.Show1(AllMge.Loc.Get("meg0213") + plus);
        StartCoroutine(AllResources.FontpoolStatic.SpawnEffect(13, point));
    }
    public virtual IEnumerator TipsUpQual(int plus, Transform point)
    {
        // Waits half a second before spawning effect 14 and showing its message. It must be
        // started with StartCoroutine.
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(AllResources.FontpoolStatic.SpawnEffect(14, point));
        tsStatic.Show1(AllMge.Loc.Get("meg0214") + plus);
    }
    public virtual IEnumerator TipsUpExp(int plus)
    {
        // Shows only a text tip, one second later, with no effect.
        yield return new WaitForSeconds(1f);
        tsStatic.Show1(AllMge.Loc.Get("meg0215") + plus);
    }

    /// <summary>
    /// Returns an NGUI color tag for qualities 1 to 4. For example, 3 gives "[00C8FF]". Any other
    /// value gives an empty string, so the text keeps its default color.
    /// </summary>
    public virtual string GetColorAsQuality(int qual)//通过品质值返回字符串颜色
    {
        string quaStr = string.Empty;
        switch (qual)
        {
            case 1://白
                quaStr = "[FFFFFF]";
                break;
            case 2://绿
                quaStr = "[00FF00]";
                break;
            case 3://蓝
                quaStr = "[00C8FF]";
                break;
            case 4://紫
                quaStr = "[FF00FF]";
                break;
        }
        return quaStr;
    }
    /// <summary>
    ///     增加一个物品在玩家的背包
    /// </summary>
    public string useItemID;
    /// <summary>
    /// Uses the useItemID field, so callers must set it before invoking this, for example through
    /// SendMessage.
    /// </summary>
    public virtual void AddBagItem()
    {
        InvclStatic.AddBagItemAsID(useItemID);
    }

    /// <summary>
    /// Reads the GetPlace text of row 0 of InventoryControl.yt and looks for "511". It returns true
    /// only when the match is found after the first character. A match at index 0 or no match
    /// returns false; for example, "511" gives index 0 and so false.
    /// </summary>
    public virtual bool IsGetPlace(string id)
    {
        int Status = InventoryControl.yt.Rows[0]["GetPlace"].YuanColumnText.IndexOf("511");
        //没开
        if (Status <= 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

}
