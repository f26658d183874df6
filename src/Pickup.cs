/*
 * Pooled drop that sets its reward when enabled, drifts toward the main character once close and
 * after a delay, and applies the reward on touch. OnEnable rebuilds amount from the base saved in
 * Awake, scaled by dungeon level; OnTriggerEnter applies it for players only, then plays sound and
 * effect and returns the object to the pool.
 */
using UnityEngine;

/// <summary>
/// 怪物掉落
/// </summary>
[System.Serializable]
public class Pickup  : MonoBehaviour {

	public PickupType pickupType = PickupType.Health;
	public int amount = 1;
	public AudioClip sound;
	public int xx;
	private int tempamount;
	private int i;
	public bool canFly;
	//飞行距离
	public int flyDistance = 3;
	public int flyTime;
		
	public int[] ints = new int[2] ;  //金币增加
 

	public   void Awake()
    {
		// Keeps the starting amount as the base, since OnEnable overwrites amount on each reuse.
		tempamount= amount;
    }
	
	public   void Update()
	{

		// Flight needs both the player having come within flyDistance and the enable delay having
		// passed; each frame covers deltaTime*4 of the gap to one unit above the player.
		if (Time.time>flyTime && PlayerStatus.MainCharacter!=null && canFly)//time-flyTime可以控制飞行时间
		{
			transform.position = Vector3.Lerp ( transform.position, PlayerStatus.MainCharacter.position + new Vector3(0,1,0), 
			                                   Time.deltaTime * 4);//这里移动速度为常量4
			
		}
		if (!canFly && PlayerStatus.MainCharacter!=null)
		{
			if (Vector3.Distance(PlayerStatus.MainCharacter.position,transform.position)<flyDistance)
			{
				canFly = true;
			}
		}

		
	}
	
	public   void OnEnable () 
	{
		// Truncated to int, so enabling at time 10.7 allows flight from 12.
		flyTime=(int)( Time.time+2);
		amount= tempamount;
		// At level 3 with base 1, health gives 90 + 6 = 96, money gives 3 plus a random 0 to 5,
		// and blood stone gives 1.
		if( pickupType == PickupType.Health ) 		amount = DungeonControl.level*30 + amount* DungeonControl.level*2;//加血算法
		else if( pickupType == PickupType.Money ) 	amount =Random.Range(0,DungeonControl.level+3 )+amount* DungeonControl.level;	   //金币算法
		else if( pickupType == PickupType.BloodStone )    amount = (int)( Random.Range(0,DungeonControl.level*0.1f)+1);	//血晶算法
	 
		if (sound) AudioSource.PlayClipAtPoint(sound, transform.position);

	}
    /// <summary>
    ///拾取对象掉落物的触发
    /// </summary>
    /// <param name="playerStatus">Player status.</param>
    public virtual  bool ApplyPickup ( PlayerStatus playerStatus  ) 
	{

		 
		if( pickupType == PickupType.Health ) 	
		{
			playerStatus.AddHealth( amount );
			// i holds the effect index spawned on pickup; other types leave its previous value.
			i=72;
 
		}
 
		else if( pickupType == PickupType.Money ) 	
		{
			ints[0]= amount;
			AllManage.UICLStatic.CharBarTextMoney(ints);
			AllManage.dungclStatic.pickGold=AllManage.dungclStatic.pickGold +amount;
			i=5;
			
		}

		    else if( pickupType == PickupType.BloodStone )    	
			{	 
				AllManage.dungclStatic.pickBlood=AllManage.dungclStatic.pickBlood +amount;
				i=5;
				
			}      	
		      return(true);		
	}
	
	
	
	public  void OnTriggerEnter (Collider col){
		
		PlayerStatus playerStatus = col.GetComponent (typeof(PlayerStatus)) as PlayerStatus;
		// don't curz if target doesn't have the right type script
		if( playerStatus )
		{
			ApplyPickup( playerStatus );		

		}
		else
			return;

		if (sound)  AudioSource.PlayClipAtPoint(sound, transform.position);
		AllResources.EffectGamepoolStatic.SpawnEffect(i,transform);
		AllResources.PickpoolStatic.UnspawnPickup( xx, gameObject );
		
		canFly=false;
		flyTime=0;

		
	}
	 
	
	
	public  void Des() {
		flyTime=0;
		canFly=false;
		AllResources.PickpoolStatic.UnspawnPickup( xx, gameObject );
	}
	
	
	
	public virtual  void Main (){
		
	}
	
	
	
}   
