/*
 * Portal trigger that sends the local player elsewhere while they stand inside it. The enter and
 * exit callbacks set @bool and otherObj only for the player this client owns. Update starts
 * OpenThis every 0.2 seconds, and OpenThis acts only while @bool is set and barOpen is clear.
 * Level 0 sends goWayStr to the player and level 153 only shows a notice. Any other level leaves
 * the Photon room and loads "Loading 1" with Loading.Level set to that map.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerLoadLevel : MonoBehaviour
{
	public int level;
	private Joystick gan;
	public string goWayStr = "GoWay";
	public static TriggerLoadLevel chuansongmen;
	public static TriggerLoadLevel chuansongmen1;
	public static Transform fishPlace;
	/// <summary>
	/// Time.time of the next poll; it starts at 0, so the first frame polls.
	/// </summary>
	private float pTime = 0;
	public bool @bool;
	public bool barOpen = false;
	public Transform otherPos;

	public GameObject otherObj;
	public PlayerStatus playerS;

	public	virtual	void	Awake	()
	{
		// Static slots are chosen by parent name; if several portals share one, the last to wake
		// wins.
		if (this.transform.parent.name == "ChuanSongMeng")
		{
			chuansongmen = this;
		}else if(this.transform.parent.name == "ChuanSongMeng1")
		{
			chuansongmen1 = this;
		}
		if(level == 152)
		{
			fishPlace = this.transform;
		}
	}

	public	virtual	void	Update	(){
		if(Time.time > pTime)
		{
			pTime = Time.time + 0.2f;
			StartCoroutine(OpenThis());
		}
	}

	public	virtual	IEnumerator	OpenThis	(){
		if(this.@bool && !this.barOpen){
			AllManage.mtwStatic.setnowMen(this);
			gan = FindObjectOfType(typeof(Joystick)) as Joystick;
			if(gan)
				gan.ResetJoystick();
			if(this.level == 0){
				RealGoLevelLeft();
			}else if(this.level == 153){
				otherObj.SendMessage("showTS","当前版本未开放此功能。",SendMessageOptions.DontRequireReceiver);
			}else{
				if(UIControl.mapType == MapType.zhucheng){
					DungeonControl.ReLevel = Application.loadedLevelName;
				}
				otherObj.SendMessage("LookisGoOn",SendMessageOptions.DontRequireReceiver);
				// For example, level 5 gives "Map5".
				Loading.Level = "Map" + this.level;
				if(otherPos)
				{
					otherObj.SendMessage("SaveAnotherPos",otherPos.position,SendMessageOptions.DontRequireReceiver);
				}
				alljoy.DontJump = true;
				yield return null;
				PhotonNetwork.LeaveRoom();
				InRoom.isMessageQueueRunning = false;
				StartCoroutine(AllResources.ar.AllLoadLevel("Loading 1"));
			}
		}
	}

	public	virtual	void	RealGoLevelLeft	(){
		otherObj.SendMessage(this.goWayStr,SendMessageOptions.DontRequireReceiver);
	}

	public virtual	void	OnTriggerEnter	(Collider	other	){
		if(other.CompareTag("Player")){
			playerS = other.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
			// Avatars that are not this client's own are ignored, so remote players never set
			// @bool here.
			if(playerS && PlayerUtil.isMine(playerS.instanceID)){
				@bool = true;
				otherObj = other.gameObject;
				otherObj.SendMessage("SetNowPortal",this,SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public virtual	void	OnTriggerExit	(Collider	other	){
		if(other.CompareTag("Player")){
			playerS = other.GetComponent(typeof(PlayerStatus)) as PlayerStatus;
			if(playerS && PlayerUtil.isMine(playerS.instanceID))
			{
				@bool = false;
				otherObj = other.gameObject;
				// Leaving while barOpen is set starts show0 on the shared manager.
				if(barOpen)
				{
					StartCoroutine(AllManage.mtwStatic.show0());
				}
			}
		}
	}
}
