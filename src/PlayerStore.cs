/*
 * Turns a product code into a store tier and passes it to AllManage.AllMge.UseNewMoney, with zero
 * amounts, empty strings and this GameObject as the source.
 */
using UnityEngine;
using yuan;
using yuan.YuanPhoton;

[System.Serializable]
public class PlayerStore : MonoBehaviour
{
	static public GameObject me;//玩家
	public PlayerStatus PS;
	
	public void Jia(string mmm3)
	{
		// PS is looked up once from the main character's PlayerStatus; while it stays set, later
		// calls skip the lookup.
		if(PS == null && PlayerStatus.MainCharacter && PlayerStatus.MainCharacter != null)
			PS=(PlayerStatus)PlayerStatus.MainCharacter.gameObject.GetComponent(typeof(PlayerStatus));
		// Codes must match exactly; a code matching none of the four branches sends nothing.
		if(mmm3=="cszz.001")
		{
			AllManage.AllMge.UseNewMoney(UseMoneyType.store1,0,0,string.Empty,gameObject,string.Empty);
		}
		if(mmm3=="cszz.013")
		{
			AllManage.AllMge.UseNewMoney(UseMoneyType.store2,0,0,string.Empty,gameObject,string.Empty);
		}
		if(mmm3=="cszz.003")
		{
			AllManage.AllMge.UseNewMoney(UseMoneyType.store3,0,0,string.Empty,gameObject,string.Empty);
		}
		if(mmm3=="cszz.050")
		{
			AllManage.AllMge.UseNewMoney(UseMoneyType.store5,0,0,string.Empty,gameObject,string.Empty);
		}
	}
}
