/*
 * Keeps up to eight timed buff slots on a networked monster and turns each incoming buff into an
 * effect: stun, frog or sleep, knockback or launch, stat changes, heals, damage over time, taunt,
 * or a delayed blast. An attacker's int array goes through ApplyBuff into leachBuff, which picks
 * or refreshes a slot, and then ReceiveBuff, which starts the coroutine for that buff ID. Each
 * effect coroutine counts down through Timer or its own 2.9-second loop, undoes its change, then
 * sets the slot's buffID to 0 to free it. Knockback motion is handed to FixedUpdate through the
 * busy, bb, cc, houtui and high fields.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MonsterApplyBuff : MonoBehaviour {
	/// <summary>
	/// Eight slots are created in Awake; a buffID of 0 marks a slot as free.
	/// </summary>
	public BuffStatus[] buff;
	private PhotonView photonView;
	/// <summary>
	/// The ID from info[0] of the latest buff, used as the source for hatred, taunt and the blast.
	/// </summary>
	private int pnumber;
	
	/// <summary>
	/// bb, cc and aa are the launched, knocked-down and first-launch-frame flags read by
	/// FixedUpdate; houtui and high are the remaining push distance and vertical speed.
	/// </summary>
	private bool bb;
	private bool cc;
	private bool aa=true;
	private float houtui;
	private float high=-25;
	private Vector3 move;
	
	private CharacterController controller;
	private MonsterStatus Status;
	private MonsterAI MAI;
	
	//Add buff status to the statusbar list
	private int AddHealthBuffStatusID = 0;
	
	/// <summary>
	/// Set while leachBuff is placing a buff; ApplyBuff drops any buff that arrives in that window.
	/// </summary>
	private bool Buffbusy=false;
	/// <summary>
	/// True while a knockback is running; jitui ignores further knockbacks until it clears.
	/// </summary>
	private bool busy=false;
	
	private Vector3 hitdirection=new Vector3(0,0,-1);
	
	/// <summary>
	/// Rim colours for ChangeColor by index; the attack-up buff (ID 21) uses index 0.
	/// </summary>
	private Color[] outterColor;
	
	public virtual void Awake () {
		photonView = GetComponent(typeof(PhotonView)) as PhotonView;
		Status = GetComponent(typeof(MonsterStatus)) as MonsterStatus;
		MAI=GetComponent(typeof(MonsterAI)) as MonsterAI;
		controller = GetComponent(typeof(CharacterController)) as CharacterController;
	
		outterColor=new Color[3];
		outterColor[0]=new Color(1,0,0,1);
		outterColor[1]=new Color(1,0.7f,0,1);
		outterColor[2]=new Color(0,0.7f,1,1);
		
		//for the farguland buff icon use;
		buff=new BuffStatus[8];
		for(int i=0;i<8;i++) buff[i]=new BuffStatus();
	}
	
	//receive the information from the attacker,anticipate the attacker who's attacking woman，may have the buffeffect,then send the buffid to here
	public virtual void ApplyBuff (int[] info) {
		if(!Buffbusy)SendMessage("leachBuff",info);
	}
	
	[RPC]
	//let the personal buff info sent to the buff array
	public virtual IEnumerator leachBuff(int[] info) {
		Buffbusy=true;
		if(info.Length<4)yield break;
		pnumber=info[0];
		for(int i=0;i<8;i++){
			//if the buff type has already existed
			if(info[1]==buff[i].buffID&&(info[2]>=buff[i].buffvalue||info[1]==19||info[1]==20)){
				//set a switch to break the collaps the buff duration
				buff[i].off=!buff[i].off;			
				buff[i].buffID=info[1];
				buff[i].buffvalue=info[2];
				buff[i].bufftime=info[3];
				// Waits one frame so the old countdown can see the flip and stop before the new
				// effect starts on the same slot.
				yield return null;
				//apply the buff
				try{StartCoroutine(ReceiveBuff(i,info[0]));}
				catch(System.Exception e){}			
				break;
			}
			//if the buff place still empty
			if(buff[i].buffID==0){
				buff[i].buffID=info[1];
				buff[i].buffvalue=info[2];
				buff[i].bufftime=info[3];
				//apply the buff
				try{StartCoroutine(ReceiveBuff(i,info[0]));}
				catch(System.Exception e){}			
				break;
			}
		}
		Buffbusy=false;
	}
	
	public virtual IEnumerator ReceiveBuff(int i,int AttackerInstID) {
		// Packs [slot, ID, value, duration] for PlaybuffEffect. The same array is then rewritten
		// to [slot, attribute type, value] for addattribute, which reads it before its first
		// yield.
		int[] info=new int[4];
		info[0]=i;
		info[1]=buff[i].buffID;
		info[2]=buff[i].buffvalue;
		info[3]=(int)buff[i].bufftime;
		SendMessage("PlaybuffEffect",info);
		//cast the stun
		if(buff[i].buffID==1)StartCoroutine(setyunself(i));
		//cast the frog and sleep
		else if(buff[i].buffID==2||buff[i].buffID==3){
			StartCoroutine(bingwudi(i));
		}
		//cast the KB
		else if(buff[i].buffID==4)StartCoroutine(jitui(buff[i].buffvalue,1,i,false,false,AttackerInstID));
		//cast the KU
		else if(buff[i].buffID==5)StartCoroutine(jitui(buff[i].buffvalue,(int)buff[i].bufftime,i,true,false,AttackerInstID));
		//cast the KD
		else if(buff[i].buffID==6)StartCoroutine(jitui(buff[i].buffvalue,(int)buff[i].bufftime,i,true,true,AttackerInstID));
		//cast the Phyweak and magicweak
		else if(buff[i].buffID==7||buff[i].buffID==8){
			//Monster Immune Debuffs when he is in BT mode or his level is lower than 2
			if((Status.BTMode && Status.modetime>=1) || Status.getMonsterLevel()<2){
				AllResources.FontpoolStatic.SpawnEffect(8,transform,"免疫！",2);
				yield break;
			}
			// Attribute type 4 changes movement speed by value*0.01-1; value 1 gives -0.99.
			info[1]=4;
			info[2]=1;
			StartCoroutine(addattribute(info));
		}
		//cast the strike and exception
		else if(buff[i].buffID==9||buff[i].buffID==10||buff[i].buffID==19){
			info[1]=4;
			StartCoroutine(addattribute(info));
		}
		//add health decrease most health buff,when the monster has very high health, the detrimental buff display should be change to 1%-2% for his total health
		//warrior_LegSweep,warrior_Taunt,warriorPraise2 warrior_ShutOff DarkWiotch_DarkRage DarkWiotch_DarkBolt
		else if((buff[i].buffID>=11 &&buff[i].buffID<=16)||(buff[i].buffID>=35 &&buff[i].buffID<=38)) StartCoroutine(healthdebuff(i));
		//cast the add health most health buff,warrior_TripleStrikes2
		else if (buff[i].buffID==17) StartCoroutine(healthhot(i));
		//cast the reduce most health buff,magic_Tomystar
		else if (buff[i].buffID==18) {
			// Forces one heal tick: with bufftime 1, healthhot shows one number, waits 2.9 s, then
			// ends at -1.9.
			buff[i].bufftime=1;
			StartCoroutine(healthhot(i));
		}
		//cast the retard debuff,Warrior_Tacoupward
		else if(buff[i].buffID==20){
			info[1]=3;
			StartCoroutine(addattribute(info));
		}
		//add attack and the gigantism,WarriorPraise1
		else if(buff[i].buffID==21){
			info[1]=1;
			StartCoroutine(addattribute(info));
			//set the monster larger and its color 
			StartCoroutine(ChangeColor(0,buff[i].bufftime));
			StartCoroutine(ChangeSize(1.2f,buff[i].bufftime));
		}
		//taunt
		else if (buff[i].buffID==30){
			// Makes the AI chase the buff's source, looked up by pnumber among objects with
			// MAI.Enemytag.
			MAI.targetp=Status.FindWithID(pnumber,MAI.Enemytag).transform;
		}
		//DunQiang
		else if(buff[i].buffID==31)StartCoroutine(dunqiang(i));
		//attract
		else if(buff[i].buffID==33)StartCoroutine(wudiself(i));
		//curse of weaken
		else if(buff[i].buffID==34){
			info[1]=5;
			StartCoroutine(addattribute(info));
		}

		//the buff just use one sec
		if(buff[i].buffID==12||buff[i].buffID==36||buff[i].buffID==38){
			info[1]=4;
			info[2]=40;
			StartCoroutine(addattribute(info));
		}
		else if(buff[i].buffID==37)StartCoroutine(jitui(8,8,i,true,true,AttackerInstID));
		//boom the monster close to him
		else if(buff[i].buffID==16){
			yield return new WaitForSeconds(buff[i].bufftime);//wait till the time ruined
			bigBoom(pnumber,buff[i].buffvalue*5);//***********warning damage depend on the ATK
		}
	}
	
	//the Timedown of the buff count,if the buff switch to off then die out
	public virtual IEnumerator Timer(int i) {
		// Counts bufftime down by frame time and stops early when breako equals off. It then sets
		// breako to the opposite of off, so the slot is ready for its next buff.
		while(buff[i].bufftime>=0){
			buff[i].bufftime-=Time.deltaTime;
			yield return null;
			//return to the original position and switch when the status finish
			if(buff[i].breako==buff[i].off){
				buff[i].breako=!buff[i].off;
				break;}
		}
	}
	
	//when crash sum up the health of affected people
	//warning,the real damage is changed to square root of real harm!
	public virtual void bigBoom(int PlayerID,int buffvalue) {
		Status.huandon(3,transform.position);
		SendMessage("PlayskilloEffect",38);
		// Hits colliders within 8 units, with falloff over 6. A collider at 3 units gets 1-3/6 =
		// 0.5, times buffvalue*5. ReceiveBuff already passes value*5, so a value of 10 deals
		// 0.5*250 = 125. Only colliders with this monster's tag are damaged, and the sent array is
		// [source, damage, damage, 3, level].
		Collider[] hitColliders = Physics.OverlapSphere (transform.position, 8);
		for (int i=0;i<hitColliders.Length;i++) {
			Vector3 closestPoint = hitColliders[i].ClosestPointOnBounds (transform.position);
			float distance = Vector3.Distance (closestPoint, transform.position);
			float hitPoints = 1.0f - Mathf.Clamp01 (distance / 6);
			hitPoints*=buffvalue*5;
			if (hitColliders[i].tag==tag){
				int[] sent=new int[5];
				sent[0]=PlayerID;
				sent[1]=(int)hitPoints;
				sent[2]=(int)hitPoints;
				sent[3]=3;
				sent[4]=Status.Level;
				hitColliders[i].SendMessageUpwards("ApplyDamage",sent,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	//the buff
	//set the hero busy(stun) 
	public virtual IEnumerator setyunself (int i) {
		//Monster Immune Debuffs when he is in BT mode or his level is lower than 2
		if((Status.BTMode && Status.modetime>=1) || Status.getMonsterLevel()<2){
			// Monsters in BT mode with modetime at least 1, or below level 2, show a floating text
			// and skip the effect; the same test is used by setbingself, jitui and the 7/8 branch.
			AllResources.FontpoolStatic.SpawnEffect(8,transform,"免疫！",2);
			yield break;
		}
		
		SendMessage ("stunself");
		int[] settingsArray = new int[3];
		settingsArray[0] = pnumber;
		settingsArray[1] = 0;
		settingsArray[2] = 300;
		// Adds hatred toward the stunning player: [source, 0, 300].
		SendMessageUpwards("saveHatred",settingsArray,SendMessageOptions.DontRequireReceiver);
		yield return StartCoroutine(Timer(i));
		SendMessage ("huiself");
		buff[i].buffID=0;
	}
	
	//set the hero change into frog
	public virtual IEnumerator setbingself (int i) {
		//Monster Immune Debuffs when he is in BT mode or his level is lower than 2
		if((Status.BTMode && Status.modetime>=1) || Status.getMonsterLevel()<2){
			AllResources.FontpoolStatic.SpawnEffect(8,transform,"免疫！",2);
			yield break;
		}
		SendMessage ("bingself",true);
		int[] settingsArray = new int[3];
		settingsArray[0] = pnumber;
		settingsArray[1] = 0;
		settingsArray[2] = 200;
		SendMessageUpwards("saveHatred",settingsArray,SendMessageOptions.DontRequireReceiver);
		yield return StartCoroutine(Timer(i));
		SendMessage ("huaself");
		buff[i].buffID=0;
	}
	
	//the Strong super save (dunqiang)
	public virtual IEnumerator wudiself (int i) {
		// Sets Unableattack to 100 for the buff's duration (ID 33), then resets it to 0.
		Status.Unableattack=100;
		yield return StartCoroutine(Timer(i));
		Status.Unableattack=0;
		buff[i].buffID=0;
	}

	//frog or sleep together with the super save, sharing one countdown
	private IEnumerator bingwudi (int i) {
		Status.Unableattack=100;
		// The immunity test is read before setbingself. When immune, setbingself returns at once,
		// so the countdown runs here instead and Unableattack still lasts the full duration.
		bool immune=(Status.BTMode && Status.modetime>=1) || Status.getMonsterLevel()<2;
		yield return StartCoroutine(setbingself(i));
		if(immune)yield return StartCoroutine(Timer(i));
		Status.Unableattack=0;
		buff[i].buffID=0;
	}

	//Defence save
	public virtual IEnumerator dunqiang (int i) {
		Status.Unableattack=buff[i].buffvalue;
		yield return StartCoroutine(Timer(i));
		Status.Unableattack=0;
		buff[i].buffID=0;
	}

	
	//Do the Health Hot debuff,most health buff,tripriestrike,long time
	public virtual IEnumerator healthhot (int i) {
		// Reports the heal once with a 2.9 s interval, then shows +value each 2.9 s. A bufftime of
		// 10 gives four ticks (10, 7.1, 4.2, 1.3) before it reaches -1.6.
		AddHealthBuffStatusID=AddHealthBuffStatusID+1;
		MonsterServerRequest.MonsterAddHealthBuff(Status.PlayerID,AddHealthBuffStatusID,buff[i].buffID,buff[i].buffvalue,buff[i].bufftime,2.9f);
		while(buff[i].bufftime>=0){
			AllResources.FontpoolStatic.SpawnEffect(1,transform,"+"+buff[i].buffvalue,controller.height*0.5f);
			yield return new WaitForSeconds(2.9f);
			buff[i].bufftime-=2.9f;
			if(buff[i].breako==buff[i].off){
				buff[i].breako=!buff[i].off;
				break;
			}
		}
		buff[i].buffID=0;
	}

	//Do the debuff,add damage,make the damage drop,make hate decrease,dotinstance
	public virtual IEnumerator healthdebuff (int i) {
		AddHealthBuffStatusID=AddHealthBuffStatusID+1;
		// Reports the negative value once. Each 2.9 s it shows the loss and adds hatred [source,
		// value, value*0.6]; a value of 50 gives 30.
		MonsterServerRequest.MonsterAddHealthBuff(Status.PlayerID,AddHealthBuffStatusID,buff[i].buffID,-buff[i].buffvalue,buff[i].bufftime,2.9f);
		while(buff[i].bufftime>=0){		
			float before=buff[i].bufftime;
			yield return new WaitForSeconds(2.9f);
			AllResources.FontpoolStatic.SpawnEffect(0,transform,"-"+buff[i].buffvalue,controller.height*0.5f);
			int[] settingsArray = new int[3];
			settingsArray[0] = pnumber;
			settingsArray[1] = buff[i].buffvalue;//the taunt time count by value second
			settingsArray[2] = (int)(buff[i].buffvalue*0.6f);
			SendMessageUpwards("saveHatred",settingsArray,SendMessageOptions.DontRequireReceiver);
			// Time is only taken off when bufftime did not change during the wait; a refresh that
			// wrote a new duration keeps the full new time.
			if(buff[i].bufftime==before)buff[i].bufftime-=2.9f;
			if(buff[i].breako==buff[i].off){
				buff[i].breako=!buff[i].off;
				break;
			}
		}
		buff[i].buffID=0;
	}
	
	//adjust the attackspeed damage defense and movespped
	public virtual IEnumerator addattribute(int[] info) {
		int i=info[0];
		int AttType=info[1];
		int buffvalue=info[2];
		switch(AttType){
		//add damage percentage
		case 1:
			// Percent of current ATK: value 20 on ATK 100 adds 20, and the same 20 is taken off
			// when the countdown ends.
			float temp1=buffvalue*0.01f*Status.ATK;
			Status.ATK=(int)(Status.ATK+temp1);
			yield return StartCoroutine(Timer(i));
			Status.ATK=(int)(Status.ATK-temp1);
			break;
		//add attack to def case
		case 2:
			//changed very high attack monster
			float temp2=buffvalue*0.5f*0.01f*Status.ATK;
			int temp3=buffvalue*50;//race MaxHealth of 50% damage;
			Status.ATK=(int)(Status.ATK+temp2);
			Status.Defense+=temp3;
			yield return StartCoroutine(Timer(i));
			Status.ATK=(int)(Status.ATK-temp2);
			Status.Defense-=temp3;
			break;
		//add attackspeed percentage
		case 3:
			// value*0.01-1 is added, so a value of 100 leaves attack speed unchanged and 50 lowers
			// it by 0.5.
			Status.Attackspeed+=(buffvalue*0.01f-1);
			yield return StartCoroutine(Timer(i));
			Status.Attackspeed-=(buffvalue*0.01f-1);
			break;
		//add movespeed percentage
		case 4:
			// Skipped when movement speed is already negative.
			if(MAI.Movespeed>=0){
			MAI.Movespeed+=(buffvalue*0.01f-1);
			yield return StartCoroutine(Timer(i));
			MAI.Movespeed-=(buffvalue*0.01f-1);
			}
			break;
		//the weaken reduce damage,and ,make the defense drop
		case 5:
			float temp4=buffvalue*0.01f*Status.ATK;
			int temp5=buffvalue*10;
			Status.ATK=(int)(Status.ATK-temp4);
			// The defense cut is capped at the current defense: defense 50 with value 10 removes
			// 50, not 100, and the same 50 is restored.
			if(temp5>Status.Defense)temp5=Status.Defense;//avoid the situation mydefnse=50,decrease 500 and make the deffense under zero
			Status.Defense-=temp5;
			yield return StartCoroutine(Timer(i));
			Status.ATK=(int)(Status.ATK+temp4);
			Status.Defense+=temp5;
			break;
		}
		buff[i].buffID=0;
	} 
	
	/// <summary>
	/// dist is the push distance and heigh the starting vertical speed. fei launches the monster
	/// into the air, and dao also knocks it down. The agent is disabled so the CharacterController
	/// can move the monster, and the waits cover 0.2 s, plus 0.6 s if launched, plus 2 s if knocked
	/// down. A plain push at 25 units per second covers a distance of 5 in exactly 0.2 s.
	/// </summary>
	public virtual IEnumerator jitui (int dist,int heigh,int i,bool fei,bool dao,int AttackerID) {
		//Monster Immune Debuffs when he is in BT mode or his level is lower than 2
		if((Status.BTMode && Status.modetime>=1) || Status.getMonsterLevel()<2){
			AllResources.FontpoolStatic.SpawnEffect(8,transform,"免疫！",2);
			yield break;
		}
		if(!busy){
			// Push direction comes from the attacker's position as given by Status.hitDirection.
			hitdirection=Status.hitDirection(AttackerID);
			MAI.agent.enabled=false;
			bb=fei;
			cc=dao;
			houtui=dist;
			high=heigh;
			busy=true;
			yield return new WaitForSeconds(0.2f);
			if(fei)yield return new WaitForSeconds(0.6f);
			if(dao)yield return new WaitForSeconds(2);
			MAI.agent.enabled=true;
			buff[i].buffID=0;
			busy=false;
		}
	}

	public virtual void Update () {}
	
	//set the character height as higher as he can
	public virtual void FixedUpdate () {
		if(busy){
		if(houtui>0&&!bb){
			// Plain push: moves along hitdirection at 25 units per second until houtui is used up.
			move=hitdirection*25*Time.deltaTime;
			controller.Move(move);
			houtui-=25*Time.deltaTime;
		}
		else if(bb){
			// aa makes the launch start run only once: frog state off, plus the down animation for
			// a knockdown.
			if(aa){SendMessage("bingself",false);if(cc)SendMessage("down");aa=false;}
			move=hitdirection*3f*houtui*Time.deltaTime;
			// Vertical speed is 3*high and high drops by 25 per second, so heigh 8 starts at 24
			// units per second upward and begins falling after about 0.32 s.
			move+=transform.up*3*high*Time.deltaTime;
			controller.Move(move);
			high-=25*Time.deltaTime;
			// Landing needs aa to be false, so a ground contact on the same frame as the launch
			// start does not count.
			if(IsGrounded()&&!aa){
				bb=false;
				if(cc&&!Status.dead)SendMessage("Ground");
				else SendMessage("huaself");
				aa=true;
				busy=false;
			}
		}
		}
	}
	
	public virtual bool IsGrounded () {
		// Uses the collision flags from the most recent controller.Move, so it is only current
		// after a Move this step.
		return (controller.collisionFlags &  CollisionFlags.Below) != 0; 
	}

	[RPC]
	//down the object
	public virtual void down () {
		if (animation["down"]) {
			animation["down"].layer = 8;
			animation.Play("down",PlayMode.StopAll);
		}
	}
	
	[RPC]
	//standup
	public virtual IEnumerator Ground () {
		// Clears cc so FixedUpdate treats any later landing as a normal one.
		cc=false;
		yield return new WaitForSeconds(1);
	try{//play standup
		if(!Status.dead && animation["standup"]) {
			animation["standup"].layer = 9;
			animation.Play("standup",PlayMode.StopAll);
		}}catch (System.Exception e) {}
		yield return new WaitForSeconds(0.6f);
		try{
		if(!Status.dead){
		if (animation["standup"]) {
			// Drops both animation layers to -5 so normal animations take over after the standup
			// has played for 0.6 s.
			animation["down"].layer = -5;
			animation["standup"].layer = -5;
			animation.Stop("standup");
		}
				SendMessage("huaself");
			}
		}
		catch (System.Exception e) {}
	}
	
	public virtual IEnumerator ChangeColor (int i,float t) {
		// Only works when the body material has _RimColor. Its original colour and power are saved
		// and put back when t runs out.
		SkinnedMeshRenderer bodymesh=GetComponentInChildren(typeof(SkinnedMeshRenderer))as SkinnedMeshRenderer;
		Material m_Mat =  bodymesh.renderer.material;
		float ttint=0;
		if(m_Mat.HasProperty("_RimColor")){
		Color tempcolor=m_Mat.GetColor("_RimColor");
		float temppower=m_Mat.GetFloat("_RimPower");
		m_Mat.SetColor("_RimColor",outterColor[i]);
		while (t>=0){
			// A one-second triangle wave: at time 3.2, ttint is 3.5 and power is 0.3*2+0.5 = 1.1,
			// and it ranges from 0.5 to 1.5.
			ttint=(int)Time.time+0.5f;	
			m_Mat.SetFloat("_RimPower",Mathf.Abs(Time.time-ttint)*2+0.5f);
			t-=Time.deltaTime;
			yield return null;
		}
		m_Mat.SetColor("_RimColor",tempcolor);
		m_Mat.SetFloat("_RimPower",temppower);
		}
	}

	public virtual IEnumerator ChangeSize (float i,float t) {
		// All three axes are set from the y scale, changing by 5 per second to i times the start,
		// holding for t, then going back. The last step can overshoot by one frame's change.
		float tempscale=transform.localScale.y;
		float yy=transform.localScale.y;
		//increase the size
		if(i>1){
			while(yy<(i*tempscale)){
				yy+=5*Time.deltaTime;
				transform.localScale=new Vector3(yy,yy,yy);
				yield return null;
			}
			yield return new WaitForSeconds(t);
			while(yy>tempscale){
				yy-=5*Time.deltaTime;
				transform.localScale=new Vector3(yy,yy,yy);
				yield return null;
			}
		}
		//decrease the size
		else{
			while(yy>(i*tempscale)){
				yy-=5*Time.deltaTime;
				transform.localScale=new Vector3(yy,yy,yy);
				yield return null;
			}
			yield return new WaitForSeconds(t);
			while(yy<tempscale){
				yy+=5*Time.deltaTime;
				transform.localScale=new Vector3(yy,yy,yy);
				yield return null;
			}
		}
	}
	
	[RPC]
	public virtual void PlaybuffEffect(int[] info){
		int capatime=info[3];
		// IDs 4–6 use their duration field as height, so the effect length is fixed at 2 seconds.
		if (info[1]==4||info[1]==5||info[1]==6)	capatime=2;//the KB length type
		if(AllResources.BuffefmanageStatic)StartCoroutine(AllResources.BuffefmanageStatic.SpawnEffect(info[1],capatime,transform));
	}
	
	[RPC]
	public virtual void PlayskilloEffect(int i) {		
		// Plays the pooled effect with index i at this monster; bigBoom uses index 38.
		AllResources.EffectGamepoolStatic.SpawnEffect(i,transform);
	}

	public virtual void Main () {}
}
