/*
 * Sets up a networked summoned pet and keeps remote copies in step with its owner. Awake collects
 * sibling components and registers the net view, Start reports the summon to the server only when
 * the summoner is local, and OnPhotonInstantiate starts the skill timeout and the AI. The RPCs
 * feed speed, packed position and yaw, and each position update starts a pathing coroutine whose
 * animation loop stops once a newer one begins.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System; 
/// <summary>
/// /* 添加宠物*/
/// </summary>
[System.Serializable]
public class PetNetInit : Photon.MonoBehaviour   {
	 
	 //动画控制
	private  MonsterAnimation Animatc;    
	//寻路组件
	private  UnityEngine.NavMeshAgent agent;
	//属性
	private  MonsterStatus Status;    
	private  float subskillmove ;
	private  float Size= 1f;
	private  int skillID;
	private  Transform target;
	private  Vector3 targetp;
	private  float skillTime = 0.5f;
	private Skillobject _SkillObject;
	float  usefloat;
	
	private MonsterNetView MNetView;
	
	/// <summary>
	/// Counts Findwaym calls; each coroutine keeps its own copy and stops once a newer call raises
	/// this.
	/// </summary>
	public int FindTimes;
	
	//动画速度 需要自己调整
	private  float walkAnimationSpeed= 5;
	private  float runAnimationSpeed = 10;
 
	/// <summary>
	/// Guard so UpdateAnimationBlend does not start a new cross-fade while an earlier one is still
	/// holding its two frames.
	/// </summary>
	private bool  cc = true;
	
    public virtual void Awake()
    {
        _SkillObject = GetComponent(typeof(Skillobject)) as Skillobject;
		
		Animatc = (MonsterAnimation) GetComponent(typeof(MonsterAnimation)); 
		 
		Status = (MonsterStatus) GetComponent(typeof(MonsterStatus));  
		
		agent = GetComponent(typeof(NavMeshAgent)) as NavMeshAgent;
        
		MNetView = gameObject.GetComponent(typeof(MonsterNetView)) as MonsterNetView;
		
        if (MNetView == null) MNetView = gameObject.AddComponent(typeof(MonsterNetView)) as MonsterNetView;
 
        if (MNetView != null) MonsterHandler.GetInstance().RegisterNewSkull(MNetView);
    }




    public virtual void Start()
	{
		MNetView.SummonerID = _SkillObject.PlayerID;
		
		if (PlayerUtil.IsLocalObject(MNetView.SummonerID))
		{
			// The extra stats travel as one semicolon-joined string in the order
			// damage;buffID;buffvalue;bufftime;Objlife, e.g. "40;3;10;5;20".
			MonsterServerRequest.SummonSkull(MNetView.SummonerID, _SkillObject.GetPetMaxHealth(),
			                                 string.Format("{0};{1};{2};{3};{4}",_SkillObject.damage,_SkillObject.buffID,
			                              _SkillObject.buffvalue,_SkillObject.bufftime,_SkillObject.Objlife));
		}


	}
	    
    public virtual void OnPhotonInstantiate(PhotonMessageInfo msg)
    {
        //初始化角色属性并且延迟回收 仅在本地执行
        _SkillObject.enabled = true;
        StartCoroutine(_SkillObject.timeout());
		
		
		(GetComponent(typeof(MonsterAI)) as MonsterAI).enabled=true;		
	}
	
	
	
	
	
	 
	//获取id 方向 大小 移动速度  
	public virtual  void IDsy(  object[] objs ) 
	{    
		 
		skillID =System.Convert.ToInt32(  objs[0])  ;    
		subskillmove =System.Convert.ToSingle(  objs[1]);
		Size=System.Convert.ToSingle( objs[2]);    
		// Scale is twice the size on every axis, so Size 1.5 gives a scale of 3.
		transform.localScale = new Vector3(2*Size,2*Size,2*Size);  	   
	} 
	
 
 
		
	
	//获取目标
	public virtual  void findtarget (int ID)
	{   
		target = ObjectFinder.FindTargetTransform(ID);
	}
	
	
	//获取目标
	[RPC]
	public virtual  void findtargetp (Vector3 pp)
	{   
		targetp =pp;
	}
	
 
	/// <summary>
	/// 同步移动速度
	/// </summary>
	/// <param name="speeds">速度</param>
	[RPC]
	public virtual  void SynMonsterspeed(float speeds)
	                                                            {
		agent.speed=speeds;
	                                                            }
	
	[RPC]
	public virtual  void SynMonsterMovement (int[] Syns) 
	{
		Vector3 Syne = new Vector3(0,0,0);
		float  Rza = 0f;
		// Values arrive as fixed-point ints, position in hundredths and yaw in tenths of a degree,
		// so {1250, 50, -300, 1805} becomes (12.5, 0.5, -3) facing 180.5.
		usefloat =Syns[0];
		Syne.x=usefloat/100;
		usefloat=Syns[1];
		Syne.y=usefloat/100;
		usefloat=Syns[2];
		Syne.z=usefloat/100;
		usefloat =Syns[3];
		Rza=usefloat/10;
		
		
		 
		
		StartCoroutine(Findwaym(Syne)); 
		
		// The raw difference is not wrapped, so a current yaw of 355 with target 2 gives 353 and
		// is skipped as near-equal.
		if(Math.Abs( transform.eulerAngles.y-Rza ) >1 &&  Math.Abs(  transform.eulerAngles.y-Rza  )<350) //允许的误差 该值过0过大会造成宠物抖动幅度大
		StartCoroutine(smoothrota(Rza)); 
	}
	
	[RPC]
	public virtual  void SyncRot(float rota)  
	{
		if(Math.Abs( transform.eulerAngles.y-rota ) >1 &&  Math.Abs(  transform.eulerAngles.y-rota  )<350) //允许的误差 该值过0过大会造成宠物抖动幅度大
		StartCoroutine(smoothrota(rota)); 
	}
	
	/// <summary>
	/// 平滑旋转
	/// </summary>
	/// <param name="Anglesy">The anglesy.</param>
	public virtual IEnumerator smoothrota(float Anglesy)
	{
		// Twelve frames, each closing deltaTime*8 of the remaining angle; at 60 fps that is about
		// 13% per frame, roughly 82% of the turn overall.
		int step= 12;
		
		while(step>0) {

			// LerpAngle wraps at 0/360, so a turn from 355 to 5 takes the short way.
			float Eulerangle = Mathf.LerpAngle(  transform.eulerAngles.y, Anglesy ,Time.deltaTime*8);
			Vector3 ange=transform.eulerAngles;
			ange.y =Eulerangle; 
			transform.eulerAngles=ange;
			step--;
			yield return null;
		}	  
	}
	
	
	 
	/// <summary>
	/// 寻路接口函数
	/// </summary>
	/// <param name="targetPosition">Target position.</param>
	public virtual  IEnumerator Findwaym(Vector3 targetPosition)
	{
		bool tru = true;

		
		//重置 防止无法寻路
		agent.enabled=true;
		yield return null;
		//判断条件
		if (!Status.dead&& agent.enabled ==tru )
		{
			agent.Resume();
			agent.destination = targetPosition;
		}
		// Incremented after this call's destination is set, so a later call makes every earlier
		// loop below exit.
		FindTimes++;

		
		int myTimes = 0;
		myTimes = FindTimes;
		
		
		// Runs until a newer Findwaym call changes FindTimes; each pass waits for one animation
		// update plus two frames.
		while( ( (agent) || agent.enabled ==tru)&& myTimes == FindTimes )
		{
			//动画插值更新
			yield return  StartCoroutine("UpdateAnimationBlend");

			yield return null;

			yield return null;
		}
	}
	
	
	 
	/// <summary>
	/// 动画更新
	/// </summary>
	private   IEnumerator UpdateAnimationBlend()
	{
		if (cc)
		{
			cc =false;
			Vector3 velocityXZ = new Vector3(agent.velocity.x, 0, agent.velocity.z);
			float speed = velocityXZ.magnitude;
		 
			// With walk speed 5 and run speed 10, speed 8 plays run at 0.8, speed 3 plays walk at
			// 0.6, and 0.1 or less plays idle at normal speed.
			if (speed > walkAnimationSpeed + 1)
			{
				
				Animatc.anim_.CrossFade("run");
				Animatc.AniSpeedScale = speed / runAnimationSpeed;
			}
			else if (speed > 0.1f)
			{
				
				Animatc.anim_.CrossFade("walk");
				Animatc.AniSpeedScale = speed / walkAnimationSpeed;
				
			}
			else
			{
				
				Animatc.anim_.CrossFade("idle");
				Animatc.AniSpeedScale = 1;
				
			}


			yield return null;

			yield return null;
			cc =true;
		}

		yield return null;
	}





 
 
}
