/*
 * Runs a character's active skills: it keeps per-slot skill settings, recomputes damage, buffs and
 * description text from level and branch codes, and plays each cast as a coroutine. A local cast
 * enters through AttackSkill and a server-relayed cast through ResponseSkill; both run Skill.
 * Skill checks level, cooldown, mana and movement, reports the cast to the server for the owned
 * character, plays animation and effects, spawns networked objects through CallObject and charges
 * mana at the end. temptarget is shared by Skill, CallObject, ObjectPosition, Move and
 * FixedUpdate, and qian and qianjin carry a dash distance from Move to FixedUpdate.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class ActiveSkill : MonoBehaviour {
	
	/// <summary>
	/// Skill settings per slot. Leveattr rewrites each ID as ProID*100+slot+1, so for ProID 3 slot
	/// index 3 has ID 304.
	/// </summary>
	public Skillclass[] SkillP;
	
	/// <summary>
	/// Aim point sent to the server and given to spawned objects. AttackSkill puts it 40 units
	/// ahead and 2 up; the MultipleNo spawn pattern moves it 10 units to either side.
	/// </summary>
	private Vector3 targetp = Vector3.zero;
	
	/// <summary>
	/// Target picked at the start of each Skill run; null when there is none.
	/// </summary>
	private Transform temptarget;
		
	private PlayerStatus targetPS;
	private MonsterStatus targetMS;
	
	private GameObject cc;
	
	/// <summary>
	/// True from the moment a cast commits until Skill finishes, and makes the owner's next Skill
	/// call stop early.
	/// </summary>
	public bool busy = false;
	/// <summary>
	/// Time of the last accepted AttackSkill. It starts at -1, so the first call passes the
	/// one-second gate.
	/// </summary>
	private float hittime = -1;
	
	/// <summary>
	/// Remaining time budget for the spawn loop in Skill. Each pass subtracts the animation length,
	/// and Timer sets it to -1 to cancel a cast bar.
	/// </summary>
	private float skilltime = 1f;
	/// <summary>
	/// Value AttackSkill returns. Skill sets it before its first yield, so AttackSkill sees it as
	/// soon as StartCoroutine returns.
	/// </summary>
	private bool fanhui = false;
	
	private PhotonView photonView;
	private PlayerStatus Status;
	private ThirdPersonWeapon TPWeapon;
	private ThirdPersonController TController;
	
	/// <summary>
	/// Per-cast copies of damage and buff values, so the pearl and hide bonuses in Skill never
	/// change SkillP.
	/// </summary>
	private int tempdamage;
	private int tempbuffvalue;
	private int tempbufftime;
	
	/// <summary>
	/// Set by the time type chosen in Skill. When true, movement input ends the spawn loop early.
	/// </summary>
	private bool CanBreak;
	/// <summary>
	/// Extra buff value handed to every spawned object; set through AddskillBuff.
	/// </summary>
	private int addskillbuff = 0;
	
	private bool aGet;
	private SkillControl _SkillControl;
	private TiShi ts;
	private bool skillContinue;
	private PlayerRobot Playrobot;
	/// <summary>
	/// Separator used by ReturnCallSkull.
	/// </summary>
	private string Fstr = ";";
	/// <summary>
	/// Last position taken from a target in ObjectPosition cases 5 and 11. It is reused if the
	/// target is lost and is reset to zero after each cast.
	/// </summary>
	private Vector3 temposition;
	/// <summary>
	/// Copy of the editor values taken in Awake. Leveattr applies branch modifiers against it, so
	/// refreshing every two seconds does not stack the same modifier.
	/// </summary>
	private Skillclass[] OrigSkill;
	/// <summary>
	/// Description templates from before any placeholder substitution. Leveattr restores them
	/// before it fills values in again.
	/// </summary>
	private string[] OriginUsageDescribtion;
	private Vector3 targetposition = Vector3.zero;
	private Vector3 targetDirection = Vector3.zero;
	private Vector3 move = Vector3.zero;
	private CharacterController controller;
	
	/// <summary>
	/// Target point and target id from the last ResponseSkill call. Skill and CallObject read them
	/// when the character is not owned locally.
	/// </summary>
	public Vector3 responseTargetp;
	public int responseInstanceID;

	/// <summary>
	/// Reads objs as [unused index, slot passed to Skill, target point, target instance id]. The
	/// casts throw if the elements have other types.
	/// </summary>
	public void ResponseSkill(object[] objs) {
		int SkillIdx = (int)objs[0];  
		int SkillID = (int)objs[1];
		responseTargetp = (Vector3)objs[2];
		responseInstanceID = (int)objs[3];
		StartCoroutine(Skill(SkillID));
	}	
	
	/// <summary>
	/// The snapshot loop runs for every character. Only the owned character goes on to cache its
	/// controller and helpers and to start the periodic refresh.
	/// </summary>
	public void Awake() {
		busy = false;
		TPWeapon = (ThirdPersonWeapon)GetComponent(typeof(ThirdPersonWeapon));
		Status = (PlayerStatus)GetComponent(typeof(PlayerStatus));
		photonView = (PhotonView)GetComponent(typeof(PhotonView));
		TController = (ThirdPersonController)GetComponent(typeof(ThirdPersonController));
		
		// Both snapshot arrays match SkillP in length, so Leveattr can index them by slot.
		OriginUsageDescribtion= new String[SkillP.Length];
		OrigSkill = new Skillclass[SkillP.Length];
		for(int i=0;i<SkillP.Length;i++)
		{
			OriginUsageDescribtion[i]=SkillP[i].explain;
			
			OrigSkill[i]=new Skillclass();
			OrigSkill[i].CDtime=SkillP[i].CDtime;
			OrigSkill[i].cost=SkillP[i].cost;
			OrigSkill[i].objlife=SkillP[i].objlife;
			OrigSkill[i].level=SkillP[i].level;		
			OrigSkill[i].levelattribute = SkillP[i].levelattribute;
			OrigSkill[i].cdstime=SkillP[i].cdstime;
			OrigSkill[i].Damage=SkillP[i].Damage;
			OrigSkill[i].Hatred=SkillP[i].Hatred;
			OrigSkill[i].buffID=SkillP[i].buffID;
			OrigSkill[i].buffvalue=SkillP[i].buffvalue;
			OrigSkill[i].bufftime=SkillP[i].bufftime;
			OrigSkill[i].manajia=SkillP[i].manajia;
			OrigSkill[i].size=SkillP[i].size;
			OrigSkill[i].rehitime=SkillP[i].rehitime;
		}
		// Remote characters return here, so controller, Playrobot and _SkillControl stay unset for
		// them.
		if(!PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)){
			
			return;
		}		
		controller=(CharacterController)GetComponent(typeof(CharacterController));
		Playrobot = (PlayerRobot)GetComponent(typeof(PlayerRobot));
		_SkillControl=(SkillControl)FindObjectOfType(typeof(SkillControl));
		// Calls RepeatingResetSkillAttribute at once and then every 2 seconds.
		InvokeRepeating("RepeatingResetSkillAttribute", 0, 2);
	}
	
	/// <summary>
	/// Recomputes every slot so stat changes such as MaxATK, AllFocus or Maxmana show up in damage
	/// and text.
	/// </summary>
	public void RepeatingResetSkillAttribute(){
		for(int i=0; i < SkillP.Length; i++)
			Leveattr(i);
	}
	
	public void Start() {
		if(!PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)){
			return;
		}
		ts=(TiShi)FindObjectOfType(typeof(TiShi));
	}
	
	/// <summary>
	/// Only the owned character registers this component with AllManage.SkillCLStatic.
	/// </summary>
	public void initSkill() {
		if(!PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)){
			return;
		}
		AllManage.SkillCLStatic.getSkill(this);
	}
	
	/// <summary>
	/// Returns true only if Skill gets past all its checks before its first yield. hittime is
	/// updated even when Skill then rejects the cast, so any attempt blocks the next one for one
	/// second.
	/// </summary>
	public bool AttackSkill(int i) {
		fanhui = false;
		if (!Status.dead && TController.isControllable && hittime + 1 < Time.time) {			
			targetp = transform.position + transform.up * 2 + transform.forward * 40;
			hittime = Time.time;
			StartCoroutine(Skill(i));
			// Sent to every component on this object; no receiver is required.
			SendMessage("DaDuan", SendMessageOptions.DontRequireReceiver);
			return fanhui;
		}else
			return false;		
	}
	
	/// <summary>
	/// The checks up to the server request end the cast only for the owned character. A remote
	/// character runs past them so that a cast the server relayed still plays.
	/// </summary>
	public IEnumerator Skill(int i) {
		Status.ridemod = false; //下马
		temptarget = null;
		// The owned character targets qiuai.objs; other characters take Playrobot.targetp. The
		// block below can then replace that choice.
		if (Status.isMine && qiuai.objs) {
			temptarget = qiuai.objs;
		}else if (!Status.isMine && Playrobot && Playrobot.targetp){
			temptarget = Playrobot.targetp;
		}
		try {
		
			// For a remote caster the target is looked up by responseInstanceID: the local main
			// character when the id matches PlayerUtil.myID, otherwise an AOI object, otherwise a
			// monster.
			if (!PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) {
				GameObject obj = null;
				if(responseInstanceID == PlayerUtil.myID)
					obj = PlayerStatus.MainCharacter.gameObject;
				else
					obj = ObjectAccessor.getAOIObject(responseInstanceID);
				
				if(obj == null)
					obj = MonsterHandler.GetInstance().FindMonsterByMonsterID(responseInstanceID);
				if(obj)
					temptarget = obj.transform;
			}
			
		}catch (Exception err) {
			
		}
		
		// Copied per cast, so the bonuses applied below act on this cast only.
		tempdamage=SkillP[i].Damage;		
		tempbuffvalue=SkillP[i].buffvalue;
		tempbufftime=SkillP[i].bufftime;
		
		// Level values below 10 mean the skill has not been learned, as Leveattr also treats them.
		if(SkillP[i].level<10||busy){
			fanhui=false;
			if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)){
				yield break;
			}
		}
		
		// Cooldown check. With CDtime 8 and a last cast at 100, the skill is blocked until
		// Time.time reaches 108.
		if(Time.time < SkillP[i].cdstime + SkillP[i].CDtime) {
			if(ts&&PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
				AllManage.tsStatic.ShowRed("tips092");
			fanhui=false;	
			if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)){
				yield break;
			}
		} else if(int.Parse(Status.Mana) < costmana(i))	{
			if(ts&&PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
				if(Status.ProID==1)
					AllManage.tsStatic.ShowRed("tips093");
				else if(Status.ProID==2)
					AllManage.tsStatic.ShowRed("tips094");
				else
					AllManage.tsStatic.ShowRed("tips095");
			fanhui=false;	
			if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)){
				yield break;
			}
			
		}else if (SkillP[i].CSMoveType>=SkillMoveType.Ding && !Move((int)SkillP[i].CSMoveType)) {
			fanhui=false;
			if(ts&&PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
				AllManage.tsStatic.ShowRed("tips096");
			if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)){
				yield break;
			}
		}
		// The request carries the target's PlayerStatus.instanceID for a player,
		// MonsterStatus.PlayerID for a monster, or 0 with no target. A target with neither
		// component sends no request.
		try{
			if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)){
				if(temptarget) {
					targetPS = (PlayerStatus)temptarget.gameObject.GetComponent(typeof(PlayerStatus));
					if(targetPS) {
						ServerRequest.requestUseSkill(1, i, targetp, targetPS.instanceID);
					} else {
						targetMS = (MonsterStatus)temptarget.gameObject.GetComponent(typeof(MonsterStatus));
						if(targetMS) {
							ServerRequest.requestUseSkill(1, i, targetp, targetMS.PlayerID);
						}
					}
				} else {
					ServerRequest.requestUseSkill(1, i, targetp, 0);
				}
			}
		}catch(Exception e){
			print(e.ToString());
		}
		// The cast is committed from here, and the cooldown starts now rather than when the cast
		// ends.
		fanhui = true;
		
		SkillP[i].cdstime = Time.time;
		busy = true;
		TPWeapon.UsingSkillAsID(i,busy);
		if(SkillP[i].starteffect != 0)
			PlayEffect(SkillP[i].starteffect);
		if(SkillP[i].skillsound)
			Playaudio(i);
		// Each time type sets the loop budget and whether input can break it. ReadyFast first
		// waits for the cast bar in Readyskill; a cancelled bar sets skilltime to -1, so the spawn
		// loop does not run.
		switch(SkillP[i].TimeType) {
		case SkillTimeType.Fast:
			skilltime=0.2f;
			CanBreak=false;
			SendMessage("CallAnimation", SkillP[i].animation.name);
			break;
		case SkillTimeType.ReadyFast:
			skilltime=0.2f;
			CanBreak=false;
			yield return StartCoroutine("Readyskill",SkillP[i].ID);
			SendMessage("CallAnimation", SkillP[i].animation.name);
			break;
		case SkillTimeType.LoopcanBreak:
			// Slot indexes 15 and 18 get their own loop budgets of 5 and 15 seconds; the other
			// breakable loops get 4.
			if(i==15)
				skilltime=5;
			else if(i==18)
				skilltime=15;
			else
				skilltime=4;
			CanBreak=true;
			SendMessage("Callloop",SkillP[i].animation.name);
			break;
		case SkillTimeType.Continued:
			skilltime=3.5f;
			CanBreak=false;
			SendMessage("Callloop",SkillP[i].animation.name);
			break;
		case SkillTimeType.Continuedshot:
			skilltime=1;
			CanBreak=false;
			SendMessage("Callloop",SkillP[i].animation.name);
			break;
		}
		
		//影舞者技能BUFF
		if (Status.ProID==3 && Status.Pearl>0){
			//暗影突
			if(SkillP[i].ID==304||SkillP[i].ID==307) {
				tempdamage=(int)(tempdamage*1.5f);
				Status.Pearl=Status.Pearl-1;
			//屠皇斩
			}else if(SkillP[i].ID==312) {
				tempbuffvalue=tempbuffvalue*Status.Pearl;
				Status.Pearl=0;
			//暗影冥雷闪	暗之毁灭	
			}else if(SkillP[i].ID==314) {
				tempdamage=(int)(tempdamage*(Status.Pearl*0.5f+1));
				Status.Pearl=0;
				//弑浪连环 流影舞步	灭魂之锁
			}else if(SkillP[i].ID==309||SkillP[i].ID==315){
				skilltime=Status.Pearl+1;
				Status.Pearl=0;
			}
			SendMessage("GhostPearl",Status.Pearl,SendMessageOptions.DontRequireReceiver);
		}else if(SkillP[i].ID==204&&Status.Hide){
				//暗影杀手
			tempdamage=(int)(tempdamage*1.5f);
		}
		
		yield return new WaitForSeconds(0.2f);//动画才开始
		
		// Forward move types hand the distance that Move stored in qian to qianjin, and
		// FixedUpdate uses it up.
		if (SkillP[i].CSMoveType==SkillMoveType.Forwardshot || SkillP[i].CSMoveType==SkillMoveType.Forwardmidle || SkillP[i].CSMoveType==SkillMoveType.Forwardlong){
            qianjin=qian;
		}
		if(SkillP[i].ID==101||SkillP[i].ID==103||SkillP[i].ID==104||SkillP[i].ID==110||SkillP[i].ID==111||SkillP[i].ID==112||
			SkillP[i].ID==204||SkillP[i].ID==205||SkillP[i].ID==206)
			SendMessage("showswipe",true,SendMessageOptions.DontRequireReceiver);
		skillContinue = true;
		// The loop keeps going while budget remains, changeskillContinue has not cleared
		// skillContinue, the character is controllable, and no axis input of at least 0.2 arrives
		// on a breakable skill.
		while ( skilltime>0 && skillContinue && TController.isControllable && !(CanBreak && (Mathf.Abs(Input.GetAxisRaw("Vertical")) >= 0.2f || Mathf.Abs(Input.GetAxisRaw("Horizontal")) >= 0.2f) ) )
		{
			// A pass waits the animation length minus 0.8 s and then 0.7 s more, while the budget
			// drops by the full length. With a budget of 4 and a length of 1.5, the budget goes 4,
			// 2.5, 1.0, -0.5, so there are three passes.
			yield return new WaitForSeconds(SkillP[i].animation.length - 0.8f);
			//读条中断..
			if(skilltime<=0 || !TController.isControllable || (CanBreak && alljoy.v > 0.2f))
				break;
			
			// The second CallObject argument becomes the object's subskillmove. Plus or minus 20
			// marks a side shot aimed at the shifted targetp without a target transform.
			switch(SkillP[i].ObjectSpawnType)
			{
			case SkillObjectSpawnType.None:
				break;
			case SkillObjectSpawnType.One:
				CallObject(i,0);
				break;
			case SkillObjectSpawnType.Sequence3:
				CallObject(i,0);
				yield return new WaitForSeconds(0.1f);
				CallObject(i,0);
				yield return new WaitForSeconds(0.1f);
				CallObject(i,0);
				break;
			case SkillObjectSpawnType.Multiple3:
				CallObject(i,0);
				yield return null;
				CallObject(i,3);
				yield return null;
				CallObject(i,-3);
				break;		
			case SkillObjectSpawnType.MultipleNo:
				CallObject(i,0);
				yield return null;
				targetp = transform.position + transform.up * 2 + transform.forward * 40 + transform.right * 10;
				CallObject(i,20);
				yield return null;
				targetp = transform.position + transform.up * 2 + transform.forward * 40 - transform.right * 10;
				CallObject(i,-20);
				break;
			case SkillObjectSpawnType.Sequence2:
				CallObject(i,0);
				yield return new WaitForSeconds(0.1f);
				CallObject(i,0);
				break;
			}
			
			// Combat objects and the listed IDs also buff the caster. ID 208 swaps in buff 23 with
			// value 0 and time 3.
			if (SkillP[i].ObjectMoveType==SkillObjectMoveType.Combat || SkillP[i].ID==106 || SkillP[i].ID == 107 || SkillP[i].ID == 115 || SkillP[i].ID == 203 || SkillP[i].ID == 208) {
				int[] para = new int[4];
				para[0] = Status.instanceID;
				para[1] = SkillP[i].buffID;
				para[2] = tempbuffvalue;
				para[3] = tempbufftime;
				if (SkillP[i].ID == 208) { //灰色幕影
					para[1] = 23;
					para[2] = 0;
					para[3] = 3;
				}
				SendMessage("ApplyBuff",para,SendMessageOptions.DontRequireReceiver);
			}
			
			yield return new WaitForSeconds(0.3f);
			huandong(SkillP[i].ID,transform.position);//位置轨迹震动
			
			yield return new WaitForSeconds(0.4f);
			skilltime -=SkillP[i].animation.length;
		}
		// The owned character tells the server the loop has ended.
		skillContinue = false;
		if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
			ServerRequest.syncAct(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID, CommonDefine.ACT_skillContinue, "1");
		
		temposition=new Vector3(0,0,0);
		SendMessage("changelayer", SkillP[i].animation.name,SendMessageOptions.DontRequireReceiver);
		// An instanceID of 0 is replaced by 1 or 0 from isMine before the ownership test.
		int instanceID=((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID;
		if(instanceID==0){
			instanceID=((PlayerStatus)GetComponent(typeof(PlayerStatus))).isMine?1:0;
		}
		if(PlayerUtil.isMine(instanceID)) {
			// Mana is charged at the end, even when the loop broke early: with 500 mana, a cost of
			// 120 and manajia 20, the result is 400.
			int valueMana=int.Parse(Status.Mana);
			valueMana-=costmana(i);
			valueMana+=SkillP[i].manajia;			
			Status.Mana=valueMana.ToString();
		}
		busy = false;
		SendMessage("showswipe",false,SendMessageOptions.DontRequireReceiver);
		TPWeapon.UsingSkillAsID(i,busy);
		// Undoes the 0.01 speed that Move case 1 sets.
		if (SkillP[i].CSMoveType==SkillMoveType.Ding)
			TController.Buffspeed=1;
		
		// Hide stays on only after IDs 203 and 208.
		if(SkillP[i].ID!=203&&SkillP[i].ID!=208)
			Status.Hide=false;
		
		yield break;
	}
	
	/// <summary>
	/// The argument is ignored. Skill ends its loop at the next condition check.
	/// </summary>
	public void changeskillContinue(string param) {
		skillContinue = false;
	}
	
	/// <summary>
	/// Maps skill IDs to a newCamera.huandong level from 1 to 3; other IDs do nothing.
	/// </summary>
	public void huandong(int ID, Vector3 position) {
		if(ID==303||ID==308)
			newCamera.huandong(1,position);
		else if(ID==102||ID==103||ID==106||ID==312||ID==313)
			newCamera.huandong(2,position);
		else if(ID==108)
			newCamera.huandong(3,position);
	}
	
	/// <summary>
	/// Spawns one networked skill object and copies this cast's values into its Skillobject. Skill
	/// must have set temptarget, targetp and the temp values first.
	/// </summary>
	public void CallObject(int i, int type) {
		// IDs 302, 109 and 115 spawn only on the owning client.
		if(SkillP[i].ID==302||SkillP[i].ID==109||SkillP[i].ID==115)
			if(!PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
				return;
		// The prefab is instantiated by name at the position ObjectPosition picks for the object
		// move type.
		cc = PhotonNetwork.Instantiate(SkillP[i].fxobject.name, ObjectPosition((int)SkillP[i].ObjectMoveType), transform.rotation, 0);
		if(!cc)
			return;
		// For every ProID except 3, the object ignores collisions with its caster.
		if(Status.ProID!=3)
			Physics.IgnoreCollision(cc.collider, collider);
		Skillobject skillobject=(Skillobject)cc.GetComponent(typeof(Skillobject));
		skillobject.subskillmove=type;
		try {
			if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) {
				if(type!=20&&type!=-20)
					skillobject.target=temptarget;
				skillobject.targetp=targetp;
			} else {
				if(type!=20&&type!=-20) {
					GameObject obj = null;
					if(responseInstanceID == PlayerUtil.myID)
						obj = PlayerStatus.MainCharacter.gameObject;
					else
						obj = ObjectAccessor.getAOIObject(responseInstanceID);
					if(obj == null)
						obj = MonsterHandler.GetInstance().FindMonsterByMonsterID(responseInstanceID);
					if(obj) {
						skillobject.target=obj.transform;
						skillobject.targetID=responseInstanceID;
					}
				}
				skillobject.targetp=responseTargetp;
			}
		}catch(Exception) {
		}
		skillobject.PlayerID=Status.instanceID;
		skillobject.attackerLV=int.Parse(Status.Level);
		skillobject.skillID=SkillP[i].ID;
		skillobject.skilltype=(int)SkillP[i].ObjectMoveType;
		skillobject.mideffectID=SkillP[i].mideffect;
		skillobject.endeffectID=SkillP[i].endeffect;
		// Random.Range(0,10000) returns 0 to 9999, so a Crit of 500 crits 501 times in 10000. With
		// tempdamage 100, a crit deals 160 to 200 and a normal hit 80 to 100; crits add 6 to the
		// damage type.
		if(UnityEngine.Random.Range(0,10000)<=int.Parse(Status.Crit)) {
			skillobject.damage=(int)(2*tempdamage-UnityEngine.Random.Range(0f,tempdamage*0.4f));
			skillobject.Damagetype=(int)SkillP[i].Damagetype+6;
		} else {
			skillobject.damage=(int)(tempdamage-UnityEngine.Random.Range(0f,tempdamage*0.2f));
			skillobject.Damagetype=(int)SkillP[i].Damagetype;
		}
		skillobject.Hatred=SkillP[i].Hatred;
		// Buff 23 is not passed on; ID 208 applies it to the caster in Skill.
		if(SkillP[i].buffID!=23)
			skillobject.buffID=SkillP[i].buffID;
		skillobject.buffvalue=tempbuffvalue;
		skillobject.bufftime=tempbufftime;
		skillobject.Size=SkillP[i].size;
		skillobject.Objlife=SkillP[i].objlife;
		skillobject.rehitime=SkillP[i].rehitime;
		skillobject.addbuffvalue=addskillbuff;
		skillobject.Status=Status;
		skillobject.selftag=gameObject.tag;
		// These move types are parented to the caster so they move with it.
		if(SkillP[i].ObjectMoveType==SkillObjectMoveType.Combat||SkillP[i].ObjectMoveType==SkillObjectMoveType.LinkForward||
			SkillP[i].ObjectMoveType==SkillObjectMoveType.Refers||SkillP[i].ObjectMoveType==SkillObjectMoveType.Ownrange)
			cc.transform.parent=transform;
	}
	
	/// <summary>
	/// Needs at least six ';'-separated fields: damage, buff id, buff value, buff time, life,
	/// monster id. "120;5;30;4;10;777" calls CallSkull(120,5,30,4,10,777).
	/// </summary>
	public void ReturnCallSkull(string skullInfo) {
		string[] info = skullInfo.Split(Fstr.ToCharArray());
		if(info.Length > 5) {
			StartCoroutine(CallSkull(float.Parse(info[0]),int.Parse(info[1]),float.Parse(info[2]),float.Parse(info[3]),float.Parse(info[4]),int.Parse (info[5])));
		}
	}
	
	/// <summary>
	/// Spawns a pet 2 units to the right for ProID 1 or 3. It waits until Status.isTBteam is true
	/// before configuring the pet, then records it in petArray.
	/// </summary>
	public IEnumerator CallSkull(float _Damage,int _buffID,float _tempbuffvalue, float _tempbufftime, float _Objlife, int MonsterInstanceID ) {
		if (Status.ProID == 1) //骷髅 / 宝贝
			cc = (GameObject)PhotonNetwork.Instantiate("Petwarrior", transform.position + transform.right * 2.0f, transform.rotation, 0);
		else if (Status.ProID == 3)
			cc = (GameObject)PhotonNetwork.Instantiate("Petkulou", transform.position + transform.right * 2.0f, transform.rotation, 0);
		if(!cc) {
			yield break;
		}
		while(!Status.isTBteam) {
			yield return null;
		}
		AddMyPet(cc);
		Skillobject skillobject=(Skillobject)cc.GetComponent(typeof(Skillobject));
		skillobject.PlayerID=Status.instanceID;
		skillobject.attackerLV=int.Parse(Status.Level);
		skillobject.damage=(int)_Damage;
		skillobject.buffID=_buffID;
		skillobject.buffvalue=(int)_tempbuffvalue;
		skillobject.bufftime=(int)_tempbufftime;
		skillobject.Objlife=_Objlife;
		skillobject.selftag=gameObject.tag;
		if(Status.ProID == 1) //骷髅 / 宝贝
			skillobject.skillID=115;
		else if(Status.ProID == 3)
			skillobject.skillID=302;
		
		string SData=null;//召唤怪
		SData=string.Empty+MonsterInstanceID;
		// The pet receives the monster id as a string.
		cc.SendMessage ("AcceptSummon", SData);
	}
	
	/// <summary>
	/// Spawns pooled effect i at this transform.
	/// </summary>
	public void PlayEffect(int i) {
		AllResources.EffectGamepoolStatic.SpawnEffect(i,transform);
	}
	
	/// <summary>
	/// Index i is a slot in SkillP; it plays at volume 0.8.
	/// </summary>
	public void Playaudio(int i) {
		audio.PlayOneShot(SkillP[i].skillsound,0.8f);
	}
	
	/// <summary>
	/// Both helpers apply the animation change locally and, for the owned character, send it to the
	/// server through syncAct.
	/// </summary>
	public void Startloop(string aname) {	//动画
		SendMessage("Callloop", aname,SendMessageOptions.DontRequireReceiver);
		if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
			ServerRequest.syncAct(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID,CommonDefine.ACT_Callloop, aname);
	}
	
	public void stopanimation(string aname) {
		SendMessage("changelayer",aname,SendMessageOptions.DontRequireReceiver);
		if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
			ServerRequest.syncAct(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID,CommonDefine.ACT_changelayer,aname);
	}
	
	/// <summary>
	/// Picks a spawn position by object move type code; any unlisted code returns Vector3.zero.
	/// Cases 5 and 11 prefer the target, then temposition, then 6 units ahead.
	/// </summary>
	private Vector3 ObjectPosition(int i) {
		Vector3 position = Vector3.zero;
		switch(i) {
		case 1:
		case 3:
		case 6:
		case 8:
			position = transform.position + transform.up * 2 + transform.forward * 2;
			break;
		case 0:
		case 4:
			position = transform.position + transform.up * 2;
			break;
		case 5:
		case 11:
			if(temptarget) {
				position = temptarget.transform.position + temptarget.transform.up * 2;
				temposition = position;
			} else if(temposition != new Vector3(0,0,0))
				position = temposition;
			else
				position = transform.position + transform.forward * 6 + transform.up * 2;
			break;
		case 2:
		case 7:
		case 9:
			position = transform.position + transform.forward * 4 + transform.up * 0.3f;
			break;
		case 10:
			// Case 10 is a random point behind the caster, 2 to 8 up and up to 3.5 to either side.
			position = transform.position - transform.forward + transform.up * UnityEngine.Random.Range(2f, 8f) + transform.right * UnityEngine.Random.Range(-3.5f, 3.5f);
			break;
		}
		return position;
	}
	
	/// <summary>
	/// cost needs at least five digits: two for a percent of Maxmana, then three for a flat amount.
	/// "10050" with Maxmana 2000 gives 50 + 200 = 250.
	/// </summary>
	private int costmana(int i) {
		int percent = int.Parse(SkillP[i].cost.Substring(0, 2));
		int mana = int.Parse(SkillP[i].cost.Substring(2, 3));
		mana = (int)(mana + int.Parse(Status.Maxmana) * percent * 0.01f);
		return mana;
	}
	
	/// <summary>
	/// Rebuilds one slot from its template and level. level is two digits: the tens digit is the
	/// rank (1-based index into levelattribute) and the units digit is the branch (0 to 2). Level
	/// 21 is rank 2, branch 1.
	/// </summary>
	private void Leveattr(int i) {
		SkillP[i].explain=OriginUsageDescribtion[i];
		SkillP[i].aGet = true;
		SkillP[i].ID=(Status.ProID*100)+i+1;
		// Unlearned level 0 shows zeros. Slot 15 and above, and levels 1 to 9, return with the raw
		// template.
		if(SkillP[i].level==0) {
			SkillP[i].explain= SkillP[i].explain.Replace("#V","0");
			SkillP[i].explain= SkillP[i].explain.Replace("#X","0%");
			SkillP[i].explain= SkillP[i].explain.Replace("#Y","0");
			SkillP[i].explain= SkillP[i].explain.Replace("#W","0");
			SkillP[i].explain= SkillP[i].explain.Replace("#Z","0");
			SkillP[i].explain= SkillP[i].explain.Replace("#T","0");
			SkillP[i].explain= SkillP[i].explain.Replace("#N","0");
		}
		if(i>=15 || SkillP[i].level<10)
			return;
		
		int ATK = int.Parse(Status.MaxATK);
		int focus = int.Parse(Status.AllFocus);
		int BranchID = int.Parse(SkillP[i].level.ToString().Substring(1, 1));
		switch(BranchID)
		{
		case 0:
			break;
		case 1:
			SkillP[i].explain=SkillP[i].Branch1;
			break;
		case 2:
			SkillP[i].explain=SkillP[i].Branch2;
			break;
		}
		string tempBranchPP=SkillP[i].BranchProperty[BranchID].Substring(0, 1);
		
		int leveattrid=int.Parse(SkillP[i].level.ToString().Substring(0, 1))-1;
		// Each levelattribute entry is six digits: a percent of MaxATK and a flat bonus. With ATK
		// 1000, "120050" and focus 1000, damage is (1200+50)×1.0 = 1250.
		int _levelattr=int.Parse(SkillP[i].levelattribute[leveattrid].Substring(0, 3));
		int _levelattrvalue=int.Parse(SkillP[i].levelattribute[leveattrid].Substring(3, 3));
		
		SkillP[i].Damage=(int)((ATK*_levelattr*0.01f+_levelattrvalue)*(focus*0.0003f+0.7f));
		SkillP[i].Hatred=SkillP[i].Damage;
		
		// A base "B" code is B, a 2-digit buff id, a 3-digit value and a 2-digit time: "B0510003"
		// gives buff 5, value 100, time 3.
		if(SkillP[i].BranchProperty[0].Substring(0, 1)=="B")
		{
			SkillP[i].buffID=int.Parse(SkillP[i].BranchProperty[0].Substring(1, 2));
			SkillP[i].buffvalue=int.Parse(SkillP[i].BranchProperty[0].Substring(3, 3));
			SkillP[i].bufftime=int.Parse(SkillP[i].BranchProperty[0].Substring(6, 2));
		}
		// ID 302 spawns one, two or three objects at ranks 1, 2 and 3.
		if(SkillP[i].ID==302)
		{
			if(leveattrid==0)
				SkillP[i].ObjectSpawnType=SkillObjectSpawnType.One;
			else if(leveattrid==1)
				SkillP[i].ObjectSpawnType=SkillObjectSpawnType.Sequence2;
			else if(leveattrid==2)
				SkillP[i].ObjectSpawnType=SkillObjectSpawnType.Sequence3;
		}
		// Stores the freshly computed base so the D and T branches below scale from it.
		OrigSkill[i].Damage=SkillP[i].Damage;
		OrigSkill[i].Hatred=SkillP[i].Hatred;
		
		// The branch letter picks one modifier. D and T/H use a percent of base damage ("D150"
		// gives ×1.5), M adds to manajia, C subtracts two digits from CDtime, and S and E scale
		// size and objlife by a percent.
		if(BranchID != 0){
		if(tempBranchPP=="B")
		{
			SkillP[i].buffID=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 2));
			SkillP[i].buffvalue=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(3, 3));
			SkillP[i].bufftime=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(6, 2));
		}
		else if(tempBranchPP=="D")
		{
			int temp=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 3));
			SkillP[i].Damage=(int)(OrigSkill[i].Damage*temp*0.01f);
		}
		else if(tempBranchPP=="T"||tempBranchPP=="H")
		{
			int temp=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 3));
			SkillP[i].Hatred=(int)(OrigSkill[i].Damage*temp*0.01f);
		}
		else if(tempBranchPP=="M")
		{
			int temp=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 3));
			SkillP[i].manajia=OrigSkill[i].manajia+temp;
		}
		else if(tempBranchPP=="C")
		{
			int temp=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 2));
			SkillP[i].CDtime=OrigSkill[i].CDtime-temp;
		}
		else if(tempBranchPP=="S")
		{
			int temp=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 3));
			SkillP[i].size=OrigSkill[i].size*(temp*0.01f);
		}
		else if(tempBranchPP=="E")
		{
			int temp=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 3));
			SkillP[i].objlife=OrigSkill[i].objlife*(temp*0.01f);
		}
		}
		
		// Fills the placeholders; #T shows objlife minus 5.
		SkillP[i].explain= SkillP[i].explain.Replace("#V",costmana(i)+string.Empty);
		SkillP[i].explain= SkillP[i].explain.Replace("#X",_levelattr+"%");
		SkillP[i].explain= SkillP[i].explain.Replace("#Y",_levelattrvalue+string.Empty);
		SkillP[i].explain= SkillP[i].explain.Replace("#W",SkillP[i].buffvalue+string.Empty);
		SkillP[i].explain= SkillP[i].explain.Replace("#Z",SkillP[i].bufftime+string.Empty);
		SkillP[i].explain= SkillP[i].explain.Replace("#T",(SkillP[i].objlife-5)+string.Empty);
		SkillP[i].explain= SkillP[i].explain.Replace("#N",(leveattrid+1)+string.Empty);
	}
	
	/// <summary>
	/// Returns true for codes 1 to 5. Code 1 slows the character, 2 to 4 store a dash length in
	/// qian, and 5 teleports. For code 3, a target 10 units away gives 8; beyond 12 units the dash
	/// is 8.
	/// </summary>
	private bool Move(int i) {
		switch(i) {
		case 1:
			TController.Buffspeed=0.01f;
			return true;
		case 2:
			qian=4f;
			return true;
		case 3:
			if(temptarget && Vector3.Distance(temptarget.position, transform.position) <= 12f)
				qian=Vector3.Distance(temptarget.position, transform.position)-2;
			else
				qian=8f;
			return true;
		case 4:
			if(temptarget && Vector3.Distance(temptarget.position, transform.position) <= 16f)
				qian=Vector3.Distance(temptarget.position, transform.position)-2;
			else
				qian=12f;
			return true;
		case 5:
			RaycastHit hit;
			// ~256 clears bit 8, so the ray skips layer 8.
			int layerMask = ~256;
			if(temptarget) {
				// Puts the caster 2 units behind the target and 2 up.
				transform.position = temptarget.position - temptarget.forward * 2 + transform.up * 2;
				return true;
			}
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			if(Physics.Raycast(transform.position + transform.up * 2, forward, out hit, 12, layerMask))
				transform.position = hit.point;
			else
				transform.position = transform.position + transform.forward * 12 + transform.up * 2;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// While qianjin is positive, the owned character moves toward the target, or straight ahead,
	/// at 40 units per second. The counter also drops on remote copies, so a dash covers about
	/// qianjin units.
	/// </summary>
	public void FixedUpdate() {
		if(qianjin > 0) {
			if(temptarget)
				targetposition = temptarget.position;
			else
				targetposition = transform.position + transform.forward * 10;
			targetDirection = targetposition - transform.position;
			if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID)) {
				move = targetDirection.normalized * 40 * Time.deltaTime;
				controller.Move(move);
			}
			qianjin -= 40 * Time.deltaTime;
		}
	}
    
    /// <summary>
    /// The value applies to every object spawned after this call.
    /// </summary>
    public void AddskillBuff(int i) {
		addskillbuff = i;
	}	
	
	/// <summary>
	/// Cast bar of 1.5 s, or 2 s for ID 305, looping "castr0" for its length.
	/// </summary>
	private IEnumerator Readyskill(int ID) {
		float tt = 1.5f;
		string aname = "castr0";
		if(ID==305)
			tt = 2f;
		SendMessage("Callloop", aname, SendMessageOptions.DontRequireReceiver);
		yield return StartCoroutine(Timer(tt));
		SendMessage("changelayer", aname, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Counts down each frame and updates the owner's progress bar. Loss of control, or owner input
	/// above 0.2, cancels it and sets skilltime to -1.
	/// </summary>
	private IEnumerator Timer(float ttime) {
		float maxTime = ttime;
		while(ttime >= 0) {
			if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
				AllManage.actionProCL.SetActionProgress(ttime, maxTime);
			yield return null;
			ttime -= Time.deltaTime;
			if(!TController.isControllable || (alljoy.v > 0.2f && PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))) {
				skilltime = -1;
				AllManage.tsStatic.ShowRed("tips097");
				if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
					StartCoroutine(AllManage.actionProCL.BreakActionProgress());
				yield break;
			}
		}
		if(PlayerUtil.isMine(((PlayerStatus)GetComponent(typeof(PlayerStatus))).instanceID))
			AllManage.actionProCL.CloseActionProgress();
	}
	
	/// <summary>
	/// Dash length set by Move. qianjin is the part still to travel; a negative value means no
	/// dash.
	/// </summary>
	float qian=-0.1f;
	float qianjin=-0.1f;
	
	/// <summary>
	/// Preview object that GetSkillAsID builds and returns; it is replaced on each call.
	/// </summary>
	public Skillclass useSkill;

	//玩家 初始化 技能
	public virtual void SetConfigurationSkills(yuan.YuanMemoryDB.YuanTable ytSkill,string proid) {
		int i = 0;
		for(i=0;i<SkillP.Length;i++) {
			foreach (yuan.YuanMemoryDB.YuanRow rows in ytSkill.Rows) {
				if(rows["proType"].YuanColumnText==((int.Parse(proid))-1).ToString()&&
					rows["skillId"].YuanColumnText==i.ToString())
				{
					SetSkillAsRow(rows,SkillP[i]);
				}
			}
		}
	}

	/// <summary>
	/// Times are converted from milliseconds to seconds and Size is divided by 10. levelattribute
	/// keeps the second comma field of each ';' entry, only when that entry has more than two
	/// fields, and needs at least maxLevel entries.
	/// </summary>
	public virtual void SetSkillAsRow(yuan.YuanMemoryDB.YuanRow rows, Skillclass skill) {
		skill.explain = rows["Info"].YuanColumnText;
		skill.name= rows["Name"].YuanColumnText;
		skill.Branch0name = rows["BranchName0"].YuanColumnText;
		skill.Branch1name = rows["BranchName1"].YuanColumnText;
		skill.Branch2name = rows["BranchName2"].YuanColumnText;
		skill.Branch0 = rows["BranchInfo0"].YuanColumnText;
		skill.Branch1 = rows["BranchInfo1"].YuanColumnText;
		skill.Branch2 = rows["BranchInfo2"].YuanColumnText;
		skill.BranchProperty=new string[3];
		skill.BranchProperty[0] = rows["BranchProperty0"].YuanColumnText;
		skill.BranchProperty[1] = rows["BranchProperty1"].YuanColumnText;
		skill.BranchProperty[2] = rows["BranchProperty2"].YuanColumnText;
		
		skill.CDtime = float.Parse(rows["Cdtime"].YuanColumnText)/1000;
		skill.starteffect = int.Parse(rows["Starteffect"].YuanColumnText);
		skill.mideffect = int.Parse(rows["Mideffect"].YuanColumnText);
		skill.endeffect = int.Parse(rows["Endeffect"].YuanColumnText);
		
		skill.ObjectMoveType = (SkillObjectMoveType)int.Parse(rows["ObjectMoveType"].YuanColumnText);
		skill.CSMoveType = (SkillMoveType)int.Parse(rows["CSMoveType"].YuanColumnText);
		skill.ObjectSpawnType = (SkillObjectSpawnType)int.Parse(rows["ObjectSpawnType"].YuanColumnText);
		skill.TimeType = (SkillTimeType)int.Parse(rows["TimeType"].YuanColumnText);
		skill.Damagetype = (Damagestype)int.Parse(rows["Damagetype"].YuanColumnText);

		skill.levelattributeStr = rows["levelattribut"].YuanColumnText;
		
		skill.size = float.Parse(rows["Size"].YuanColumnText)/10.0f;
		skill.rehitime = float.Parse(rows["Rehitime"].YuanColumnText)/1000;
		skill.objlife = float.Parse(rows["Lasttime"].YuanColumnText)/1000;
		skill.maxLevel = (int)float.Parse(rows["maxLevel"].YuanColumnText);
		
		string[] levelattributestr;
		string[] rowlevelattributestr;
		
		levelattributestr = skill.levelattributeStr.Split(";"[0]);
		skill.levelattribute=new string[skill.maxLevel];
			
		for(int i = 0; i < skill.maxLevel ; i++) {
			rowlevelattributestr = levelattributestr[i].Split(","[0]);
			if(rowlevelattributestr.Length > 2)
				skill.levelattribute[i] = rowlevelattributestr[1];
                    }
	}
	
	/// <summary>
	/// True when current mana is below the cost.
	/// </summary>
	public virtual bool getSkillMana(int i) {
		return int.Parse(Status.Mana)<costmana(i);
	}
	
	/// <summary>
	/// Reads the first 15 entries only, one per slot.
	/// </summary>
	public virtual void SetSkillLevel(string[] str) {
		int i=0;	
		for(i=0;i<15;i++)
			SkillP[i].level=int.Parse(str[i]);
	}
	
	/// <summary>
	/// Refreshes slots in order, stopping at the match; only slots 0 to 14 are searched.
	/// </summary>
	public virtual Skillclass GetSkillInfoAsID(int id) {
		for(int i=0;i<15;i++){
			Leveattr(i);
			if(SkillP[i].ID==id) {				
				return SkillP[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Below rank 3 it returns a preview of the next rank under the localized headings. At rank 3
	/// it returns the live skill with one heading; because Leveattr restores the template first,
	/// repeated calls do not stack headings.
	/// </summary>
	public virtual Skillclass GetSkillAsID(int id) {
		for(int i=0;i<15;i++){
			Leveattr(i);
			if(SkillP[i].ID==id)
			{
				if(SkillP[i].level.ToString().Substring(0, 1)!="3")
				{
					useSkill = new Skillclass();
					useSkill=Leveattr1(i);//技能界面
					if(SkillP[i].level.ToString().Substring(0, 1)=="0")
						useSkill.explain=AllManage.AllMge.Loc.Get("info839")+": \n"+AllManage.AllMge.Loc.Get("info689")+"\n [ffff00]"+AllManage.AllMge.Loc.Get("info840")
							+": \n"+useSkill.explain;
					else
						useSkill.explain=AllManage.AllMge.Loc.Get("info839")+": \n"+SkillP[i].explain+"\n [ffff00]"+AllManage.AllMge.Loc.Get("info840")
							+": \n"+useSkill.explain;
					return useSkill;	
				}else{
					SkillP[i].explain=AllManage.AllMge.Loc.Get("info839")+":\n"+SkillP[i].explain;
					return SkillP[i];	
				}
			}
		}
		return null;
	}

	public virtual Skillclass GetSkillInfoWithI(int i) {
		return SkillP[i];
	}
	
	/// <summary>
	/// Needs useSkill to exist. It computes the next rank: level 0 becomes 10, otherwise rank+1
	/// with the same branch, so 21 becomes 31.
	/// </summary>
	private Skillclass Leveattr1( int i) {
		if(!SkillP[i].aGet)
			SkillP[i].aGet = true;
		useSkill.level=SkillP[i].level;
		if(useSkill.level==0)
			useSkill.level=10;
		else
			useSkill.level= (int.Parse(useSkill.level.ToString().Substring(0, 1))+1)*10+int.Parse(useSkill.level.ToString().Substring(1, 1));
		useSkill.ID=(Status.ProID*100)+i+1;
		
		if( i<15 && useSkill.level>=10)
		{
			int ATK = int.Parse(Status.MaxATK);
			int focus = int.Parse(Status.AllFocus);
			int BranchID = int.Parse(useSkill.level.ToString().Substring(1, 1));
			switch(BranchID)
			{
			case 0:
				break;
			case 1:
				useSkill.explain=SkillP[i].Branch1;
				break;
			case 2:
				useSkill.explain=SkillP[i].Branch2;
				break;
			}
			string tempBranchPP=SkillP[i].BranchProperty[BranchID].Substring(0, 1);
			
			int leveattrid=int.Parse(useSkill.level.ToString().Substring(0, 1))-1;
			int _levelattr=int.Parse(SkillP[i].levelattribute[leveattrid].Substring(0, 3));

			int _levelattrvalue=int.Parse(SkillP[i].levelattribute[leveattrid].Substring(3, 3));
			
			useSkill.Damage=(int)((ATK*_levelattr*0.01f+_levelattrvalue)*(focus*0.0003f+0.7f));
			useSkill.Hatred=useSkill.Damage;
			
			if(SkillP[i].BranchProperty[0].Substring(0, 1)=="B")
			{
				useSkill.buffID=int.Parse(SkillP[i].BranchProperty[0].Substring(1, 2));
				useSkill.buffvalue=int.Parse(SkillP[i].BranchProperty[0].Substring(3, 3));
				useSkill.bufftime=int.Parse(SkillP[i].BranchProperty[0].Substring(6, 2));
			}
			if(SkillP[i].ID==302)
			{
				if(leveattrid==0)
					useSkill.ObjectSpawnType=SkillObjectSpawnType.One;
				else if(leveattrid==1)
					useSkill.ObjectSpawnType=SkillObjectSpawnType.Sequence2;
				else if(leveattrid==2)
					useSkill.ObjectSpawnType=SkillObjectSpawnType.Sequence3;
			}

			// A branch modifier applies only when its property string is not empty.
			if(BranchID != 0 && !String.IsNullOrEmpty(SkillP[i].BranchProperty[BranchID])){
			if(tempBranchPP=="B")
			{
				useSkill.buffID=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 2));
				useSkill.buffvalue=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(3, 3));
				useSkill.bufftime=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(6, 2));
			}
			else if(tempBranchPP=="D")
			{
				int temp=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 3));
				useSkill.Damage=(int)(useSkill.Damage*temp*0.01f);
			}
			else if(tempBranchPP=="T"||tempBranchPP=="H")
			{
				int temp=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 3));
				useSkill.Hatred=(int)(useSkill.Damage*temp*0.01f);
			}
			else if(tempBranchPP=="M")
			{
				int temp=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 3));
				useSkill.manajia=SkillP[i].manajia+temp;
			}
			else if(tempBranchPP=="C")
			{
				int temp=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 2));
				useSkill.CDtime=SkillP[i].CDtime-temp;
			}
			else if(tempBranchPP=="S")
			{
				int temp=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 3));
				useSkill.size=SkillP[i].size*(temp*0.01f);
			}
			else if(tempBranchPP=="E")
			{
				int temp=int.Parse(SkillP[i].BranchProperty[BranchID].Substring(1, 3));
				useSkill.objlife=SkillP[i].objlife*(temp*0.01f);
			}
			}
			
			//向技能使用描述处添加数值
			useSkill.explain=AllManage.AllMge.Loc.Get(OriginUsageDescribtion[i]).Replace("#V",costmana(i)+string.Empty);
			useSkill.explain= useSkill.explain.Replace("#X",_levelattr+"%");
			useSkill.explain= useSkill.explain.Replace("#Y",_levelattrvalue+string.Empty);
			useSkill.explain= useSkill.explain.Replace("#W",SkillP[i].buffvalue+string.Empty);
			useSkill.explain= useSkill.explain.Replace("#Z",SkillP[i].bufftime+string.Empty);
			useSkill.explain= useSkill.explain.Replace("#T",(SkillP[i].objlife-5)+string.Empty);
			useSkill.explain= useSkill.explain.Replace("#N",(leveattrid+1)+string.Empty);
			
			return useSkill;
		}
		else
		return null;
	}

	/// <summary>
	/// Puts every cooldown far in the past and clears busy so any skill can start at once.
	/// </summary>
	public void resetSkill() {
		for(int i=0;i< SkillP.Length;++i){
		   	SkillP[i].cdstime=-300;
		}
		busy=false;
	}
	
	 /// <summary>
	 /// Pets spawned by CallSkull; null when there are none.
	 /// </summary>
	 public GameObject[] petArray;

	/// <summary>
	/// Grows the array by one each call: two pets become three, with the new pet last.
	/// </summary>
	public void AddMyPet(GameObject obj)
	{
		if(petArray==null)
		{
			petArray=new GameObject[1];
			petArray[0]=obj;
		}
		else
		{
			GameObject[] temp=new GameObject[petArray.Length+1];
			temp=new GameObject[petArray.Length+1];
			for(int i=0;i<petArray.Length;i++)
			{
				temp[i]=petArray[i];
			}
			temp[temp.Length-1]=obj;
			petArray=temp;
		
		}
	}

	/// <summary>
	/// Destroys any pet still alive, skipping ones already destroyed, then empties the list.
	/// </summary>
	public void ClearPetArray()
	{
		if(petArray==null)
			return;
		for(int i=0;i<petArray.Length;i++)
		{
			if(petArray[i])
				Destroy(petArray[i]);
		}
		petArray=null;
	}
}
