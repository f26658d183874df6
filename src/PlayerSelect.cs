/*
 * Shows one of three preset character models at a fixed spot and dresses it from a data row.
 * SelectOnePlayer hides all presets, activates the one matching ProID, waits a frame, then passes
 * the row's EquipItem string to SetEquipItem.
 */
using UnityEngine;
using System.Collections;
using yuan.YuanMemoryDB;
[System.Serializable]
public class PlayerSelect :MonoBehaviour{
    
	public GameObject Player;
	public GameObject[] PObj;
	public string equStr;
    public Transform trans;
    string Fstr = ";";
	public ThirdPersonWeapon1 TPWeapon;
		

	public void Start ()
	{
		
	}
	
	public void Update (){
	
	}
	
	public IEnumerator  SelectOnePlayer (YuanRow yt){

        PlayerClear();
        string PlayerID = yt["ProID"].YuanColumnText;
        // PObj[0] is never used. Any ProID other than 1 to 3 leaves Player as it was before.
        if (PlayerID == "1")
        {
            Player = PObj[1];
        }
        else if (PlayerID == "2")
        {
            Player = PObj[2];
        }
        else if(PlayerID == "3")
        {
            Player = PObj[3];
        }
        Player.transform.position = trans.position;
        Player.transform.rotation = trans.rotation;
        Player.SetActiveRecursively(true);
        // The model is parented to trans, so it follows that transform from now on.
        Player.transform.parent = trans;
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
        // An empty string splits into one part, so a string with no separators shows no equipment.
        if (equstr.Length < 2)
            return;
        // Reads the first 12 slots. Empty slots are skipped.
        for (icount = 0; icount < 12; icount++)
		{

            if (equstr[icount] != string.Empty)
            {

                // The previous item object is passed back into each lookup.
                tempii = AllResources.InvmakerStatic.GetItemInfo(equstr[icount],tempii);
                TPWeapon.ShowWeapon(tempii, 0);
            }

          
		}

        
    }
    //隐藏角色
	public void PlayerClear(){
        // Each preset is moved to the origin, told to close by message, and deactivated.
        PObj[1].transform.position = Vector3.zero;
        PObj[1].SendMessage("ObjCloseAsType",SendMessageOptions.DontRequireReceiver);
        PObj[1].gameObject.SetActiveRecursively(false);
        PObj[2].transform.position = Vector3.zero;
        PObj[2].SendMessage("ObjCloseAsType", SendMessageOptions.DontRequireReceiver);
        PObj[2].gameObject.SetActiveRecursively(false);
        PObj[3].transform.position = Vector3.zero;
        PObj[3].SendMessage("ObjCloseAsType", SendMessageOptions.DontRequireReceiver);
        PObj[3].gameObject.SetActiveRecursively(false);

	}
}
