/*
 * Shows a character for a data row by creating a new copy of the matching prefab at trans.
 * SelectOnePlayer destroys the previous copy, spawns the new one, waits a frame, then applies the
 * row's EquipItem slots.
 */
using UnityEngine;
using System.Collections;
using yuan.YuanMemoryDB;
[System.Serializable]
public class PlayerSelect2:MonoBehaviour{
    
	public GameObject Player;
	public GameObject[] PObj;
	public string equStr;
    public Transform trans;
    string Fstr = ";";
	public ThirdPersonWeapon1 TPWeapon;
		

	public void Start (){}


	public void Update (){
	}
	
	
	
    //选择角色
	public IEnumerator  SelectOnePlayer (YuanRow yt){
		PlayerClear();

        string PlayerID = yt["ProID"].YuanColumnText;
		if(PlayerID == "1"){
            // Creates a new copy rather than reusing a scene object, so PlayerClear must destroy
            // it later.
            Player = (GameObject)Instantiate(PObj[1], trans.position, trans.rotation);

		}
		else if(PlayerID == "2"){
            Player = (GameObject)Instantiate(PObj[2], trans.position, trans.rotation);

		}
        else if (PlayerID == "3")
        {
            Player = (GameObject)Instantiate(PObj[3], trans.position, trans.rotation);

        }

		TPWeapon = (ThirdPersonWeapon1)Player.GetComponent(typeof(ThirdPersonWeapon1));
		yield return null;
        equStr = yt["EquipItem"].YuanColumnText;
		SetEquipItem(equStr);
	

	}

    public void SetEquipItem(string equStr)
	{
		
		int icount = 0;
		InventoryItem tempii = null;
        string[] equstr = null;
        equstr = equStr.Split(Fstr.ToCharArray());

        // Returns when the first entry is empty, for example when the whole string is empty.
        if (equstr[icount].Length < 1)
            return;
		for (icount = 0; icount < 12; icount++)
		{
           
            if (equstr[icount] != string.Empty)
            {
                tempii = AllResources.InvmakerStatic.GetItem(equstr[icount], tempii);
                TPWeapon.ShowWeapon(tempii, 0);
            }

          
		}
	}

	public void PlayerClear()
	{
        
        // Destroys the copy created by the last SelectOnePlayer call.
        Destroy(Player);
		
    }
}
