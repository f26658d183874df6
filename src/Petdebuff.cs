/*
 * Holds a buff set on the component and, on Behit, sends it to the struck target through ApplyBuff
 * unless buffID is zero.
 */
using UnityEngine;

[System.Serializable]
public class Petdebuff:MonoBehaviour{

	private MonsterStatus Status;

	public int buffID;
	public int buffvalue;
	public int bufftime;
	 
	public virtual void Start (){	
		
		Status = (MonsterStatus) GetComponent(typeof(MonsterStatus));     
		
	}
	/// <summary>
	/// 大招命中
	/// </summary>
	/// <param name="target">Target.</param>
	public virtual void Behit (Transform target){//施加buff
 
		if (buffID != 0) {

			// Payload order is caster PlayerID, buff id, value, duration; a target without
			// ApplyBuff ignores the message.
			int[] sbuffvalues = new int[4];
			sbuffvalues[0]=Status.PlayerID;
			sbuffvalues[1]=buffID;
			sbuffvalues[2]=buffvalue;
			sbuffvalues[3]=bufftime;
			
			target.SendMessage ("ApplyBuff", (object)sbuffvalues, SendMessageOptions.DontRequireReceiver);
		}
		}
	


	public virtual void Main (){
		
	}
}
