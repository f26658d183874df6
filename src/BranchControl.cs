/*
 * Runs the skill-branch selection panel. Start polls each frame until the inventory table has a
 * row, then reads branch, profession and level from row 0 and fills the two branch cards through
 * LookPlayerBranch. select1 and select2 store the pending choice in useBch and update the
 * highlight and cost row. SaveBranch then commits it: free when no branch is set and a
 * prerequisite task is done, otherwise through a confirmation and a paid call that ends in
 * realSaveBranch. BranchID is static, so every instance shares it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BranchControl : MonoBehaviour{
	
	/// <summary>
	/// A value of 0 means no branch is chosen, and 3 makes select1 and select2 do nothing.
	/// </summary>
	[System.NonSerialized]
	public static int BranchID;
	
	public int ProID;
	public int PlayerLevel;

	public BranchClass[] branchClass;
	public BranchStr[] brhStr1;
	public BranchStr[] brhStr2;
	public BranchStr[] brhStr3;
	public BranchStr[] brhStr4;
	public BranchStr[] brhStr5;
	
	public GameObject ObjDown;
	
	public UILabel LabelCost;
	
	public GameObject[] buttons;
	
    /// <summary>
    /// Holds the pending choice, 1 or 2; it is copied to BranchID only on save.
    /// </summary>
    public int useBch;
	
	private TaskJiaoChengControl jiaochengCL;
	
	public UILabel LabelHuaFei;
	
	PlayerStatus ps;
	
	private MainTaskWork mtw;

	public string[] useSKstr;
	public string playerSkillStr;
	private string Fstr = ";";

	public IEnumerator  Start ()
	{
		mtw = AllManage.mtwStatic;
		
		jiaochengCL = ((TaskJiaoChengControl)(FindObjectOfType(typeof(TaskJiaoChengControl))));
		
		// Hands the two branch buttons to tutorial 4 as its target objects.
		jiaochengCL.allJiaoCheng[4].obj[0] = buttons[0];
		jiaochengCL.allJiaoCheng[4].obj[1] = buttons[1];
		
		bool mm = false;
		while (! mm){
			
			#region 
			if (InventoryControl.ytLoad && InventoryControl.yt.Rows.Count > 0) {
				BranchID = GetBDInfoInt("SkillsBranch", 0);
				ProID = GetBDInfoInt("ProID", 0);
				PlayerLevel = GetBDInfoInt("PlayerLevel", 1);
				mm = true;
			}
			#endregion
			
			
			yield return null;
		}
		
		LookPlayerBranch(PlayerLevel,ProID,BranchID);
		
		LabelCost.text = AllManage.AllMge.Loc.Get("meg0207") + BtnGameManager.dicClientParms["SelectBranch"] + AllManage.AllMge.Loc.Get("messages053");
		
		
	}
	
	public void  Update (){
	}
	
	public void select1(){
		// A click advances tutorial 4 when that tutorial is on step 0.
		if (jiaochengCL.JiaoChengID == 4&&jiaochengCL.step ==0) {
			StartCoroutine(jiaochengCL.NextStep());
		}
		
		if (BranchID != 3){
			loadPlayer();
            useBch = 1;
            showSelectAsID(useBch);
		}
	}
	public void  select2 (){
		
		if (jiaochengCL.JiaoChengID == 4&&jiaochengCL.step ==0) {
			StartCoroutine(jiaochengCL.NextStep());
		}
		
		
		if (BranchID != 3){
			loadPlayer();
            useBch = 2;
            showSelectAsID(useBch);
		}
	}

	/// <summary>
	/// Picking a branch other than the committed one moves ObjDown to y 0. If a branch already
	/// exists, it also shows the change cost, PlayerLevel*10 (level 30 gives 300), between two
	/// localized keys. Picking the committed branch again moves ObjDown to y 1000.
	/// </summary>
	public void  showSelectAsID(int id){
		if (id != BranchID){
			
			if(BranchID != 0){
				AllManage.AllMge.Keys.Clear();
                AllManage.AllMge.Keys.Add("messages052");
                AllManage.AllMge.Keys.Add( (PlayerLevel*10) + string.Empty);
                AllManage.AllMge.Keys.Add("messages053");
                AllManage.AllMge.SetLabelLanguageAsID(LabelHuaFei);
            }else{
				LabelHuaFei.text = string.Empty;
			}
			
			var dowm = 0;
			ObjDown.transform.localPosition = new Vector3(ObjDown.transform.localPosition.x,dowm,ObjDown.transform.localPosition.z);
			
		}else{
			
			
			var dow1 = 1000;
			ObjDown.transform.localPosition = new Vector3(ObjDown.transform.localPosition.x,dow1,ObjDown.transform.localPosition.z);
		}
		
        if (id == 1)
        {
			
			branchClass[0].kuang.enabled = true;
			branchClass[1].kuang.enabled = false;
        }
        else if (id == 2)
        {
			branchClass[0].kuang.enabled = false;
			branchClass[1].kuang.enabled = true;
        }
	}
	
	
	public void SaveBranch (){
		if (ps == null && PlayerStatus.MainCharacter) {
			ps = ((PlayerStatus)(PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus))));
		}
		
		// With a branch already set, the save skips the dialog when tutorial 4 is at step 1 and
		// TutorialsDetectionAsID("41") returns true. Otherwise a confirm dialog calls
		// YesSaveBranch on this object.
		if (BranchID != 0)
			if (AllManage.jiaochengCLStatic.JiaoChengID == 4 && AllManage.jiaochengCLStatic.step == 1 && AllManage.InvclStatic.TutorialsDetectionAsID("41")) {
				realSaveBranch();
			} else 
				AllManage.qrStatic.ShowBuyQueRen1(gameObject, "YesSaveBranch", string.Empty, AllManage.AllMge.Loc.Get("meg0207") + BtnGameManager.dicClientParms["SelectBranch"] + AllManage.AllMge.Loc.Get("messages053") + AllManage.AllMge.Loc.Get("meg0208") + string.Empty);
		else
		if(mtw.MainPS != null)
			if (lookQianZhiTaskAsID("23")) {
				BranchID = useBch;
				InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText = BranchID.ToString();
				InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.SkillsBranch, int.Parse("4").ToString());
				StartCoroutine(AllManage.UIALLPCStatic.show0());
			}else
				AllManage.tsStatic.Show("tips002");
	}
	
	public void  YesSaveBranch (){
		// Pays through UseNewMoney with the player's level and names realSaveBranch on this object
		// as the callback.
		AllManage.AllMge.UseNewMoney(yuan.YuanPhoton.UseMoneyType.SkillsBranch, GetBDInfoInt("PlayerLevel",1), 0, string.Empty, gameObject, "realSaveBranch");
	}
	
	
	/// <summary>
	/// Commits useBch to BranchID and the table row, reports the change through
	/// SetSetPlayerBehavior and refreshes the panel.
	/// </summary>
	public void  realSaveBranch ()
	{
		BranchID = useBch;
			InventoryControl.yt.Rows[0]["SkillsBranch"].YuanColumnText = BranchID.ToString();
			InRoom.GetInRoomInstantiate().SetSetPlayerBehavior(yuan.YuanPhoton.PlayerBehaviorType.SkillsBranch, int.Parse("4").ToString());
		    StartCoroutine(AllManage.UIALLPCStatic.show0());
			AllManage.tsStatic.Show("info888");
	}
	
	/// <summary>
	/// Exact-match linear scan of the main player's done task ids.
	/// </summary>
	public bool  lookQianZhiTaskAsID (string id){
        int  q = 0;
		string[] str2 = mtw.MainPS.player.doneTaskID;
		while(q < str2.Length)
		{
			if(str2[q] == id) return true;

            q++;
        }
		return false;
	}

	
	/// <summary>
	/// A pro value of 1 to 5 selects brhStr1 to brhStr5, and that array's first two entries fill
	/// the cards. A brh value of 0 highlights neither card, 1 the first, 2 the second and 3 both.
	/// ObjDown ends at y 1000.
	/// </summary>
	public void  LookPlayerBranch ( int level ,   int pro  ,   int brh ){
        BranchStr[] brhStr = null; 
        var o = pro;
        if (o == 1) brhStr = brhStr1;
        else if (o == 2) brhStr = brhStr2; 
		else if (o == 3) brhStr = brhStr3;
		else if (o == 4) brhStr = brhStr4;
		else if (o == 5) brhStr = brhStr5;
		
		branchClass[0].name.text = brhStr[0].name;
		branchClass[0].info.text = brhStr[0].info;
		branchClass[0].icon.spriteName = brhStr[0].icon;
		branchClass[0].wuqi.spriteName = brhStr[0].wuqi;
		branchClass[0].WeaPonName.text = brhStr[0].WeaPonName;
		branchClass[0].select.enabled = false;
		branchClass[0].kuang.enabled = false;
		
		
		branchClass[1].name.text = brhStr[1].name;
		branchClass[1].info.text = brhStr[1].info;
		branchClass[1].icon.spriteName = brhStr[1].icon;
		branchClass[1].wuqi.spriteName = brhStr[1].wuqi;
		branchClass[1].WeaPonName.text = brhStr[1].WeaPonName;
		branchClass[1].select.enabled = false;
		branchClass[1].kuang.enabled = false;
		
		
        var p = brh;
        if (p == 0)
        {
			branchClass[0].select.enabled = false;
			branchClass[0].kuang.enabled = false;
			branchClass[1].select.enabled = false;
			branchClass[1].kuang.enabled = false;
        }
        else if (p == 1)
        {
			branchClass[0].select.enabled = true;
			branchClass[0].kuang.enabled = true;
			branchClass[1].select.enabled = false;
			branchClass[1].kuang.enabled = false;
        }
        else if (p == 2)
        {
			branchClass[0].select.enabled = false;
			branchClass[0].kuang.enabled = false;
			branchClass[1].select.enabled = true;
			branchClass[1].kuang.enabled = true;
        }
		else if (p == 3)
        {
			branchClass[0].select.enabled = true;
			branchClass[0].kuang.enabled = true;
			branchClass[1].select.enabled = true;
			branchClass[1].kuang.enabled = true;
        }
		
		var dow = 1000;
		ObjDown.transform.localPosition = new Vector3(ObjDown.transform.localPosition.x,dow,ObjDown.transform.localPosition.z);
		
		
		
	}
	
	public void OpenBranch(){
		loadPlayer();
		
		LookPlayerBranch(PlayerLevel,ProID,BranchID);
	}
	public void  show0 (){
		StartCoroutine(AllManage.UIALLPCStatic.show0());
	}

	public void  loadPlayer (){
		if (InventoryControl.yt.Rows.Count > 0) {
			BranchID = GetBDInfoInt("SkillsBranch",0);
			ProID = GetBDInfoInt("ProID",0);
			PlayerLevel = GetBDInfoInt("PlayerLevel",1);
		}
	}

	/// <summary>
	/// Parses column bd of row 0; any exception, such as a missing column or non-numeric text,
	/// returns the default it.
	/// </summary>
	public int  GetBDInfoInt ( string bd  ,  int it  ){
		int ins  = 0;
		try{
			ins = int.Parse(InventoryControl.yt.Rows[0][bd].YuanColumnText);
			return ins;
		}catch(System.Exception)
		{
			return it;
		}
	}

	/// <summary>
	/// Delegates to the skill controller when one exists; otherwise it rewrites the Skill column
	/// and sets SkillPoint to the player's Level.
	/// </summary>
	public void  realYesXiDian (){
			if (AllManage.SkillCLStatic) AllManage.SkillCLStatic.realYesXiDian();
			else{		
				var o = 0;
				playerSkillStr = InventoryControl.yt.Rows[0]["Skill"].YuanColumnText;
				// Works only when the split gives more than one entry. Each non-empty entry among
				// the first 24 keeps its first character followed by "0", so "75" becomes "70;".
				useSKstr = playerSkillStr.Split(Fstr.ToCharArray());
				playerSkillStr = string.Empty;
				if (useSKstr.Length > 1) {
					for (o = 0; o < 24; o++) {
						if (useSKstr[o].Length > 0)
							playerSkillStr = playerSkillStr + useSKstr[o].Substring(0, 1) + "0" + ";";
					}
				}
				InventoryControl.yt.Rows[0]["Skill"].YuanColumnText = playerSkillStr;
				InventoryControl.yt.Rows[0]["SkillPoint"].YuanColumnText = AllManage.psStatic.Level;
			}
	}

}
