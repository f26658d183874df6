/*
 * Runs a cooking minigame screen. It reads the inventory text from the first row of
 * InventoryControl.yt and lists each id starting with "82" as a CookItem entry the player can
 * select. KaoYuStart checks the cooking-experience requirement, consumes the selected item and
 * starts the KaoIng and zhuandong coroutines, which share the King flag and run until it turns
 * false. KaoIng polls yu1.shuzhi and yu2.shuzhi every frame: the roast fails when they drift more
 * than 2 apart and succeeds when both pass 4, which adds an "83" item and may raise expCooking.
 * BuildOneID writes an edited id list back to the four inventory columns and rebuilds the screen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CookControl : MonoBehaviour
{
	private string Fstr = "=";
	/// <summary>
	/// Separator between ids in the inventory column text: SetEqupmentList splits on it, and
	/// BuildOneID writes ';' after each id.
	/// </summary>
	private string Sstr = ";";
	public string	inv1;
	public string	inv2;
	public string	inv3;
	public string	inv4;
	public UILabel	CookLeve; /*	显示fengyuCL玩家等级，和获得的经验值	*/
	private PlayerStatus	ps;
	[System.NonSerializedAttribute]
	public static int	expCooking;
	public GameObject[]	buttons;
	public TaskJiaoChengControl	jiaocheng;
	public UILabel	ObjNoneFinsh;
	public float	stime; /*	时间	*/
	public Joystick	joy;
	public Transform	cube;
	public new Camera	cam;
	public CookItem	ebItem; /*	原件实体物品	*/
	public CookItem[]	invItemArray; /*	背包所有物品实体	*/
	public Transform	invParent;
	public UIGrid	GID;
	public string[]	useInvID; /*	玩家背包武器必武实体	*/
	public GameObject	wuneirong;
	private EquepmentItemInfo	eii;
	private CookItem	myEBI; /*	选中的元件实体	*/
	public string	kingID = string.Empty; /*	最后生成的编号	*/
	private InventoryControl	invcl;
	public GameObject	UIButtonKaoStart;
	public Transform	TransGan;
	public new ParticleEmitter	aprTe;
	public Transform	ParentTiao;
	public bool	fangxiang; /*	烤鱼转向开关	*/
	public YuItemYu	yu1;
	public YuItemYu	yu2;
	public bool	King; /*	烤鱼是否运转	*/
	public UIFilledSprite	UIfsup;
	public UIFilledSprite	UIfsdown;
	private float	useFloat;
	public GameObject[]	yus1;
	public GameObject[]	yus2;
	private UseItemNum	useitemN;
	public UISprite	SpriteUseBloodStone; /*	烤鱼界面的血之石对象	*/
	public bool	isUseBloodStone; /*	是否可以使用血之石让成功率上升	*/
	public UILabel	LabelUseBloodStone;
	public new ParticleEmitter	lizi;
	/// <summary>
	/// Cap for timesTieZhang. Each use adds AllTime/maxTimesTieZhang of cooldown.
	/// </summary>
	public float	maxTimesTieZhang = 10;
	public float	timesTieZhang; /*	能使用的次数	*/
	public float	allcdTime; /*	冷却总时间	*/
	public float	cdTime; /*	当前剩余的冷却时间	*/
	public float	jinduTieZhan; /*	当前淬炼进度	*/
	public float	nowNeedTime; /*	当前物品需要淬炼的总时间	*/
	public float	AllTime; /*	10次淬炼的总时间	*/
	public UIFilledSprite	Filledcd; /*	淬炼冷却读条	*/
	public float	usetimes; /*	使用次数	*/
	public UILabel	TextLeve; /*	限制元件等级	*/
	public string	NeedcookLevel; /*	元件等级	*/
	void  Awake (){
		kingID = string.Empty; /*	最后生成的编号	*/
		AllManage.cookCLStatic = this;
		invcl = AllManage.InvclStatic;
		useitemN = AllManage.uusStatic;
		cam = AllManage.uicamStatic;
	}
	/// <summary>
	/// Hands buttons 0 and 1 to tutorial 6. If the inventory table is not yet loaded, it polls
	/// InventoryControl.ytLoad once per frame before reading the columns and the experience.
	/// </summary>
	System.Collections.IEnumerator  Start (){
		jiaocheng = AllManage.jiaochengCLStatic;
		jiaocheng.allJiaoCheng[6].obj[1] = buttons[0];
		jiaocheng.allJiaoCheng[6].obj[3] = buttons[1];
		var f = false;
		bool once = false;
		if(!InventoryControl.ytLoad)
		while(!f)
		{
			if(InventoryControl.ytLoad)
			{
				inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
				inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
				inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
				inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
				expCooking = GetBDInfoInt("CookingExp",0);
				f = true;
				once = true;
			}
			yield return null;
		}
		// SetEqupmentList creates all entries before its first yield, so SelectBeforeInv, called
		// right after, already sees them. Only the grid reposition waits a frame.
		StartCoroutine(SetEqupmentList(string.Empty));
		SelectBeforeInv();
	}
	System.Collections.IEnumerator  YieldSelectBeforeInv (){
		yield return null;
		yield return null;
		yield return null;
		SelectBeforeInv();	
	}
	public void ShowNOCook ()
	{
		if(this.CookLeve!=null)
		{
		// Shows the raw CookingExp column text, not the parsed expCooking.
		this.CookLeve.text=AllManage.AllMge.Loc.Get("info1184")+" "+InventoryControl.yt.Rows[0]["CookingExp"].YuanColumnText+" ";
		}
		if(this.invParent.transform.childCount>0)
		{
			this.ObjNoneFinsh.text=AllManage.AllMge.Loc.Get("info075");
		}else{
			this.ObjNoneFinsh.text=AllManage.AllMge.Loc.Get("info1176");
		}
	}
	/// <summary>
	/// Rebuilds the list, then reselects the item with id kingID if one was set. That lookup needs
	/// an exact id match, so nothing is selected if none remains.
	/// </summary>
	public virtual void  ReLoadFish (){
		inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
		inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
		inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
		inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
		expCooking = GetBDInfoInt("CookingExp",0);
		StartCoroutine(SetEqupmentList(string.Empty));
		if(kingID!=string.Empty)
			SelectBeforeInv(kingID);
		else
			SelectBeforeInv();	
	}
	/// <summary>
	/// Returns the named column of the first row as an int. If parsing throws for any reason, it
	/// returns the fallback it, so text "abc" gives it.
	/// </summary>
	int GetBDInfoInt ( string bd ,   int it  ){
		int a = 0;
		try{
			a = int.Parse(InventoryControl.yt.Rows[0][bd].YuanColumnText);
			return a;
		}
		catch(System.Exception){
			return it;
		}
	}
	void  SetZ (){
		Vector3 mousePos = new Vector3();
		float distance = 0f;
		// Depth of cube along the camera's forward axis, so the mouse is projected onto the plane
		// at the cube's depth.
		distance = cam.transform.InverseTransformPoint(cube.position).z;
		mousePos = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,distance));
		// The following steps zero the local y and x Euler angles, leaving only a local z
		// rotation, which TransGan copies.
		cube.transform.rotation = Quaternion.LookRotation(mousePos-cube.position, Vector3.forward);
		int my = 0;
		Vector3 anglesY = cube.localEulerAngles;
		anglesY.y = my;
		cube.localEulerAngles = anglesY;
		int mx = 0;
		Vector3 anglesX = cube.localEulerAngles;
		anglesX.x = mx;
		cube.localEulerAngles = anglesX;
		TransGan.rotation = cube.rotation;
	}
	public System.Collections.IEnumerator  SetEqupmentList ( string equStr  ){
		invClear();
		inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
		inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
		inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
		inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
		int i = 0;
		string str = null;
		InventoryItem inv = null;
		str = inv1 + inv2 + inv3 + inv4;
		useInvID = str.Split(Sstr.ToCharArray());
	    // The outer pass j from 1 to 19 orders entries by their two-digit code. Codes 00 and 20 or
	    // above are never listed.
	    for(int j=1;j<20;j++)
		{
			i = 0;
	    	for(;i<useInvID.Length;i++)
			{
				// Matches ids whose characters are 8, 2, then j as two digits, so "8203..." is
				// listed on pass j=3. Empty entries, such as the one after a trailing ';', are
				// skipped.
				if(useInvID[i]!=string.Empty&&int.Parse(useInvID[i].Substring(0,1))==8
					&&int.Parse(useInvID[i].Substring(1,1))==2
					&&int.Parse(useInvID[i].Substring(2,2))==j){
					GameObject temp = (GameObject)Object.Instantiate(ebItem.gameObject);
					int to1 = 3000;
					Vector3 contentPos = wuneirong.transform.localPosition;
					contentPos.y = to1;
					wuneirong.transform.localPosition = contentPos;
					temp.transform.parent = invParent;
					CookItem eb = null;
					eb = (CookItem)temp.GetComponent(typeof(CookItem));
					eb.setInv(AllResources.InvmakerStatic.GetItemInfo(useInvID[i], inv));
					eb.ebCL = this;
					addInvItem(eb);
				}
			}
	    }
		yield return 0;	
		JianChaKaoyu();
		GID.repositionNow = true;
	}
	/// <summary>
	/// Grows the array by one, copies the old entries and appends ebi, so entries stay in insertion
	/// order.
	/// </summary>
	void  addInvItem ( CookItem ebi  ){
		CookItem[] temp = null;
		temp = invItemArray;
		invItemArray = new CookItem[invItemArray.Length+1];
		for(int i=0;i<invItemArray.Length-1;i++)
		{
			invItemArray[i] = temp[i];
	    }
		invItemArray[invItemArray.Length-1] = ebi;
	}
	/// <summary>
	/// Destroys each entry object still alive, since the Unity bool check skips destroyed ones,
	/// then empties the array so refilling starts clean.
	/// </summary>
	void  invClear (){
		for(int i=0;i<invItemArray.Length;i++)
		{
			if(invItemArray[i])Destroy(invItemArray[i].gameObject);
	    }
		invItemArray = new CookItem[0];
	}
	/// <summary>
	/// Only hides the start button. The roast end paths show it again.
	/// </summary>
	void  JianChaKaoyu (){
		if(invItemArray.Length<1){
			UIButtonKaoStart.SetActiveRecursively(false);
		}	
	}
	void  SelectBeforeInv (){
		int i=0;
		// In step 1 of tutorial 6, the first "8201" entry is chosen. Otherwise, or if none
		// matches, the loop below selects just the first entry, and an empty list selects nothing.
		if(AllManage.jiaochengCLStatic.JiaoChengID==6&&AllManage.jiaochengCLStatic.step==1)
		{
			for(;i<invItemArray.Length;i++)
			{
				if(invItemArray[i]&&invItemArray[i].inv!=null&&invItemArray[i].inv.itemID.Substring(0,4)==("8201")){
					invItemArray[i].GoSelect();
					return;	
		    	}
	    	}	
		}
		i=0;
	    while(i<invItemArray.Length){
			invItemArray[i].GoSelect();
			break;
		}	
	}
	void  SelectBeforeInv ( string id  ){
		int i = 0;
		for(i=0;i<invItemArray.Length;i++){
			if(id==invItemArray[i].inv.itemID){
				invItemArray[i].GoSelect();
				break;	
	    	}
    	}
	}
	/// <summary>
	/// Marks ebi selected and all others unselected, and keeps it in myEBI for KaoYuStart. Every
	/// selection sets isUseBloodStone to true.
	/// </summary>
	public void  SelectOneInv ( CookItem ebi  ,  InventoryItem inv  ){
		isUseBloodStone = true;
		int i = 0;
		for(i=0;i<invItemArray.Length;i++) {
			if(invItemArray[i]==ebi){
				myEBI = ebi;
				invItemArray[i].SelectMe();
	        } else {
				invItemArray[i].DontSelectMe();
			}
	    }
		JianChaKaoyu();
	}
	/// <summary>
	/// Characters 3–4 of the selected id give the level: "8203..." gives 3, which needs expCooking
	/// of at least 40. While a roast runs (King true), only the tip message is shown.
	/// </summary>
	void  KaoYuStart (){
		if(myEBI==null || myEBI.inv==null)
			return;
		if(ps==null && PlayerStatus.MainCharacter)
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		int id = int.Parse(myEBI.inv.itemID.Substring(2,2));
		if(!King && expCooking>=(id-1)*20)
		{
			int ty = 0;
			Vector3 barPos = ParentTiao.localPosition;
			barPos.y = ty;
			ParentTiao.localPosition = barPos;
			aprTe.emit = true;
			yus1[0].active=true;
			yus2[0].active=true;
	        UIButtonKaoStart.gameObject.SetActiveRecursively(false);
			yu1.canKao=true;
			yu2.canKao=true;
			// The consumed id stays in kingID. ReLoadFish uses it to reselect, and KaoIng uses it
			// to build the result id.
			invcl.useBagItem(myEBI.inv.itemID,1);
			kingID = myEBI.inv.itemID;
			// KaoIng must start first: StartCoroutine runs it up to its first yield, which sets
			// King true, so zhuandong's loop does not exit at once.
			StartCoroutine(KaoIng());
			StartCoroutine(zhuandong());
			JianChaKaoyu();
			ReLoadFish();
		}
		else if(string.IsNullOrEmpty(NeedcookLevel)||NeedcookLevel=="0"){
			AllManage.tsStatic.Show(AllManage.AllMge.Loc.Get("tips004"));
		}
		else{
			AllManage.tsStatic.Show(AllManage.AllMge.Loc.Get("tips004")+NeedcookLevel);
		}
	}
	/// <summary>
	/// Adds one experience point when expCooking is below int.Parse(ps.Level)*5 and level exceeds
	/// expCooking/30 in integer division. At 45 exp, level 2 qualifies (45/30 is 1) but level 1
	/// does not. The column is updated at once, and the message follows 2 seconds later.
	/// </summary>
	System.Collections.IEnumerator  GetOneCooking ( int level  ){
		if(ps==null && PlayerStatus.MainCharacter)
			ps = (PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		int uExp = 0;
		uExp = int.Parse(ps.Level)*5;
		if(expCooking<uExp&&level>(expCooking/5/6)){
			expCooking++;
			InventoryControl.yt.Rows[0]["CookingExp"].YuanColumnText = expCooking.ToString();
			yield return new WaitForSeconds(2);
			AllManage.tsStatic.Show1(AllManage.AllMge.Loc.Get("messages144")+expCooking);
		}
		if(AllManage.SkillCLStatic)
		AllManage.SkillCLStatic.ShowFuYeLevel();	
	}
	void  ButtonFangxiang (){
		if(fangxiang)fangxiang=false;
		else fangxiang=true;
	}
	/// <summary>
	/// Resets the direction toggle, then calls SetZ every frame until King turns false.
	/// </summary>
	System.Collections.IEnumerator  zhuandong (){
		fangxiang = false;
		while(King){
			SetZ();
			yield return null;
		}
	}
	/// <summary>
	/// Each bar shows its value over 4, so 4 fills it. On a failure such as 3.5 against 1.2,
	/// yuguanbi zeroes both values, so the success check in the same frame cannot pass.
	/// </summary>
	public System.Collections.IEnumerator  KaoIng (){
		King = true;
		InventoryItem inv = null;
		while(King){
			useFloat = yu1.shuzhi;
			UIfsup.fillAmount = useFloat/4;	
			useFloat = yu2.shuzhi;	
			UIfsdown.fillAmount = useFloat/4;	
			if(Mathf.Abs(yu1.shuzhi-yu2.shuzhi)>2){
				King=false;
				int to2 = 3000;
				Vector3 failPos = ParentTiao.localPosition;
				failPos.y = to2;
				ParentTiao.localPosition = failPos;
				UIButtonKaoStart.gameObject.SetActiveRecursively(true);
				AllManage.tsStatic.Show("tips006");
				yu1.canKao=false;
				yu2.canKao=false;
				yu1.shuzhi = 0;
				yu2.shuzhi = 0;
				yuguanbi();
				if(AllManage.jiaochengCLStatic.JiaoChengID==6&&AllManage.jiaochengCLStatic.step==2)
					StartCoroutine(AllManage.jiaochengCLStatic.NextStep());
			}
			if(yu1.shuzhi>4 && yu2.shuzhi>4){
				int to3 = 3000;
				Vector3 donePos = ParentTiao.localPosition;
				donePos.y = to3;
				ParentTiao.localPosition = donePos;
				King=false;
				yu1.canKao=false;
				yu2.canKao=false;
				UIButtonKaoStart.gameObject.SetActiveRecursively(true);
				InventoryControl.yt.Rows[0]["AimCooking"].YuanColumnText =(int.Parse(InventoryControl.yt.Rows[0]["AimCooking"].YuanColumnText)+1).ToString();
				InRoom.GetInRoomInstantiate().SetHonor(yuan.YuanPhoton.HonorType.AimCooking,1);
				yuguanbi();
				// The level is read from kingID before it becomes the result id: "8203..." becomes
				// "8303,01".
				StartCoroutine(GetOneCooking(int.Parse(kingID.Substring(2,2))));
				kingID = "83"+kingID.Substring(2,2)+",01";
				inv = null;
				inv = AllResources.InvmakerStatic.GetItemInfo(kingID, inv);
				invcl.AddBagItem(inv);
				if(AllManage.jiaochengCLStatic.JiaoChengID==6&&AllManage.jiaochengCLStatic.step==2)
					StartCoroutine(AllManage.jiaochengCLStatic.NextStep());
				// King is already false, so after this wait the loop runs setYuColor once more and
				// exits.
				yield return new WaitForSeconds(1);
				EquipEnhance.instance.ShowMyItem(string.Empty, AllManage.AllMge.Loc.Get("tips007"));
			}
			setYuColor(yu1.shuzhi, yu2.shuzhi);
			yield return null;
		}
		JianChaKaoyu();
	}
	/// <summary>
	/// Loops over the length of yus1 for both arrays, so yus2 must be at least as long. It also
	/// stops input and zeroes both values.
	/// </summary>
	void  yuguanbi (){
		for(int i=0;i<yus1.Length;i++){
			yus1[i].active=false;
			yus2[i].active=false;
		}
		yu1.canKao=false;
		yu2.canKao=false;
		yu1.shuzhi = 0;
		yu2.shuzhi = 0;
	}
	/// <summary>
	/// Truncates each value to an index and shows only that object, so 2.7 shows index 2. Values at
	/// or past the array length show none.
	/// </summary>
	void  setYuColor ( float yu1  ,   float yu2  ){
		int y1 = (int)yu1;
		int y2 = (int)yu2;
		for(int i=0;i<yus1.Length;i++){
			if(i==y1)yus1[i].active = true;
			else yus1[i].active = false;
			if(i==y2)yus2[i].active = true;
			else yus2[i].active = false;
		}
	}
	void  KaoYuExit (){
		for(int i=0;i<yus1.Length;i++){
			yus1[i].active=false;
			yus2[i].active=false;
		}
		// A running roast is cancelled with no result item; show0 runs in either case.
		if(King){
			King=false;
			yu1.canKao=false;
			yu2.canKao=false;
			UIButtonKaoStart.gameObject.SetActiveRecursively(true);
			int to4 = 3000;
			Vector3 exitPos = ParentTiao.localPosition;
			exitPos.y = to4;
			ParentTiao.localPosition = exitPos;
			AllManage.tsStatic.Show("tips008");
			yuguanbi();
		}
		StartCoroutine(AllManage.UIALLPCStatic.show0());
	}
	/// <summary>
	/// Replaces the first stored id whose first four characters match id's with useItemNum's
	/// result, then rewrites the columns. Entries of three characters or fewer are skipped.
	/// </summary>
	public void  UseKaoYuAsID ( string id  ){
	    for(int i=0;i<useInvID.Length;i++){
			if(useInvID[i].Length>3&&useInvID[i].Substring(0,4)==id.Substring(0,4)){
				useInvID[i] = useitemN.useItemNum(useInvID[i],1);
				BuildOneID();
				break;
			}
	    }	
	}
	void  UseBloodStone (){
		if(!isUseBloodStone){
			isUseBloodStone = true;
			SpriteUseBloodStone.spriteName = "UIM_Prompt_On";
		}else{
			isUseBloodStone = false;
			SpriteUseBloodStone.spriteName = "UIM_Prompt_Off";
		}
	}
	void  DoDaZao (){
	}
	public void  GetBuildJiaCheng ( int i  ){
	}
	/// <summary>
	/// Writes 15 ids per column, each followed by ';'. With 20 ids, 0–14 go to Inventory1 and 15–19
	/// to Inventory2; ids from index 60 on are dropped.
	/// </summary>
	public void  BuildOneID (){
		InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText = string.Empty;
		InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText = string.Empty;
		InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText = string.Empty;
		InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText = string.Empty;
	    for(int i=0;i<useInvID.Length;i++){
			if(i<15){
		    	InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText += useInvID[i]+";";
			}else if(i<30){
				InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText += useInvID[i]+";";
			}else if(i<45){
				InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText += useInvID[i]+";";
			}else if(i<60){
				InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText += useInvID[i]+";";
			}
	    }
		inv1 = InventoryControl.yt.Rows[0]["Inventory1"].YuanColumnText;
		inv2 = InventoryControl.yt.Rows[0]["Inventory2"].YuanColumnText;
		inv3 = InventoryControl.yt.Rows[0]["Inventory3"].YuanColumnText;
		inv4 = InventoryControl.yt.Rows[0]["Inventory4"].YuanColumnText;
		StartCoroutine(SetEqupmentList(string.Empty));
		invcl.isUpdatePhoton = false;
		invcl.ReInitItem1();
		SelectBeforeInv();
	}
	/// <summary>
	/// Starts only when the emitter is idle. The wait length in seconds is the emitter's particle
	/// count at that moment.
	/// </summary>
	public System.Collections.IEnumerator  shanguang (){
		if(!lizi.emit){
			lizi.emit = true;
			yield return new WaitForSeconds(lizi.particleCount);
			lizi.emit = false;
		}
	}
	void  lookTieZhan (){
		int myTemp = 0;
		// With cdTime 3, AllTime 10 and a cap of 10, this gives 3. usetimes is raised to it when
		// not above it.
		myTemp = (int)((cdTime/AllTime)*maxTimesTieZhang);
		timesTieZhang = myTemp;
		if(usetimes<=timesTieZhang){
			usetimes = timesTieZhang;	
		}
		Filledcd.fillAmount = cdTime/AllTime;
		
	}
	/// <summary>
	/// Below the cap, adds one use and one cooldown step; with AllTime 10 and a cap of 10, the step
	/// is 1.
	/// </summary>
	void  useTieZhan (){
		if(timesTieZhang<maxTimesTieZhang)
		{
			timesTieZhang += 1;
			usetimes = timesTieZhang;
			cdTime +=  1/maxTimesTieZhang*AllTime;
		}
	}
	/// <summary>
	/// Stores (Leve-1)*20, the same threshold KaoYuStart checks: Leve 3 gives 40.
	/// </summary>
	public virtual void  NeedCookLeve ( int Leve  ){
		TextLeve.text = AllManage.AllMge.Loc.Get("info1216")+((Leve-1)*20);
		NeedcookLevel = ((Leve-1)*20).ToString();
	}
	void  Main (){
	}
}
