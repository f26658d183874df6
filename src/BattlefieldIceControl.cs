/*
 * Restores saved battlefield state after a scene loads. Each flag's value is read from the Photon
 * room properties, falls back to DungeonControl.staticRoomSP, and is applied when it is "0" or
 * "1"; a flag with no value is recorded as "No". Once the main character exists, the health of two
 * units is read the same way, keyed by "BattlefieldPoint" plus view id. It is written onto
 * BattlefieldCityItem objects, or onto DOTMonsterControl objects when there are none. The master
 * client pushes staticRoomSP to the room after each pass.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BattlefieldIceControl : MonoBehaviour{
	public TriggerStone[] Flags;
	public BattlefieldCityItem[] shitou;
	public DOTMonsterControl[] shuijing;

	public IEnumerator Start ()
	{
		yield return null;
		yield return null;
		var flagStr = "";
		var myViewID = 0;
		var myMBpoint = "";
		var strMBpoint = "";
		var MBpoint =0; 
		for (var i=0;i<Flags.Length;i++){
			if(PhotonNetwork.room != null)
				flagStr = (string)PhotonNetwork.room.customProperties["flags"+Flags[i].viewID];
			else
				flagStr = null;
			if(DungeonControl.staticRoomSP != null && flagStr == null){
				flagStr = (string)DungeonControl.staticRoomSP["flags"+Flags[i].viewID];
			}
			// A flag whose myFlagID is already "0" or "1" is not overwritten.
			if(flagStr != null){
				if(flagStr == "0" || flagStr == "1")
				if(Flags[i].myFlagID != "0" && Flags[i].myFlagID != "1")
					Flags[i].SetFlagAsID(flagStr);
			}else{
				DungeonControl.staticRoomSP.Add("flags"+Flags[i].viewID,"No");
				
			}			
		}
		if (PhotonNetwork.connected && PhotonNetwork.isMasterClient)
			PhotonNetwork.room.SetCustomProperties(DungeonControl.staticRoomSP);
		
        while (! PlayerStatus.MainCharacter) {
			yield return null;
		}
		yield return new WaitForSeconds(1);
		// Items assigned in the inspector are kept; the scene search fills the array only when it
		// is empty.
		if(shitou.Length < 1)
			shitou = (BattlefieldCityItem[])FindObjectsOfType(typeof(BattlefieldCityItem));
		
		shuijing = (DOTMonsterControl[])FindObjectsOfType(typeof(DOTMonsterControl));
		
		#region 多人
		// Only indexes 0 and 1 are restored, and shitou takes priority over shuijing.
		for(var iz = 0;iz < 2;iz++)
		{
			if(PhotonNetwork.room != null && PhotonNetwork.room.customProperties != null)
			{
				// If the lookup or the int cast throws, the catch leaves strMBpoint null so the
				// staticRoomSP fallback runs; a stored 0 also counts as no value.
				try{
					if(shitou.Length > 0) {
						myViewID = (int)PhotonNetwork.room.customProperties["BattlefieldPoint"+shitou[iz].viewID];
					}
					else if(shuijing.Length > 0){
						myViewID = (int)PhotonNetwork.room.customProperties["BattlefieldPoint"+shuijing[iz].viewID];
					}
					if(myViewID != 0)
						strMBpoint = myViewID.ToString();	
				}catch(System.Exception)
				{
					strMBpoint = null;
				}
			}
			else
			{
				
				strMBpoint = null;
			}
			if(DungeonControl.staticRoomSP != null && strMBpoint == null)
			{
				
				try{
					if(shitou.Length > 0)
						myViewID = (int)DungeonControl.staticRoomSP["BattlefieldPoint"+shitou[iz].viewID];
					else if(shuijing.Length > 0)
						myViewID = (int)DungeonControl.staticRoomSP["BattlefieldPoint"+shuijing[iz].viewID];
					if(myViewID != 0)
						strMBpoint = myViewID.ToString();
				}catch(System.Exception)
				{
					strMBpoint = null;
				}
			}
			if(strMBpoint != null && strMBpoint != string.Empty)
			{
				// For example, a stored 5000 sets health to 5000 and Status.Health to "5000".
				if(shitou.Length > 0){
					shitou[iz].health = int.Parse(strMBpoint);
					shitou[iz].Status.Health = shitou[iz].health.ToString();
				}
				else if(shuijing.Length > 0){
					shuijing[iz].Health = int.Parse(strMBpoint);
				}
			}
		}
		#endregion
		if (PhotonNetwork.connected && PhotonNetwork.isMasterClient)
			PhotonNetwork.room.SetCustomProperties(DungeonControl.staticRoomSP);
	}
}
