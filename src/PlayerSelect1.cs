/*
 * Dresses three fixed character models with hard-coded equipment lists at startup. Each list is
 * applied to Person[num], and each slot is paired with the matching entry from that model's
 * OtherPlayerInfo.equepmentIDs.
 */
using UnityEngine;
using yuan.YuanMemoryDB;
[System.Serializable]
public class PlayerSelect1 : MonoBehaviour
{
    public GameObject emits;
    public GameObject Player;
    public GameObject[] PObj;
    public string equStr;
    public Transform trans;
    public ThirdPersonWeapon[] Person;
    string Fstr = ";";
    public ThirdPersonWeapon TPWeapon;

    public OtherPlayerInfo otherPinfo;
    public void Start()
    {

        // Calls run for index 3, then 2, then 1. TPWeapon ends on Person[1].
        SelectOnePlayer("3260813421222005000000000;3160831421222005000000000;6960813421371005000000000;6960813421371005000000000;6460813822212005000000000;6560813822212005000000000;6260813822212005000000000;6660813122282005000000000;6860813421361005000000000;6760813822212005000000000;6160813822212005000000000;6360813822212005000000000;", 3);
        SelectOnePlayer("2160822421321002000000000;2260813431221002000000000;5960813421222005000000000;5960813421222005000000000;5460813824212005000000000;5560813824212005000000000;5260813824212005000000000;5660813124282005000000000;5860813824212005000000000;5760813824212005000000000;5160813824212005000000000;5360813824212005000000000;", 2);
        SelectOnePlayer("1160831421222003000000000;1260822421222003000000000;4960831423252005000000000;4960831423252005000000000;4460831325222005000000000;4560831325222005000000000;4260831325222005000000000;4660822124282005000000000;4860831423252005000000000;4760831325222005000000000;4160831325222005000000000;4360831325222005000000000;", 1);
    }
    //选择角色
    public void SelectOnePlayer(string str, int num)
    {
        TPWeapon = Person[num];

        
        SetEquipItem(str);

    }
    public void SetEquipItem(string equStr)
    {

        int icount = 0;
        InventoryItem tempii = null;
        string[] equstr = null;
        // Each list ends with ';', so 12 entries split into 13 parts, the last one empty. The loop
        // reads only the first 12.
        equstr = equStr.Split(Fstr.ToCharArray());
        if (equstr.Length < 2)
            return;

        otherPinfo = (OtherPlayerInfo)TPWeapon.gameObject.GetComponent(typeof(OtherPlayerInfo));

       
        for (icount = 0; icount < 12; icount++)
        {

            if (equstr[icount] != string.Empty)
            {
                tempii = AllResources.InvmakerStatic.GetItem(equstr[icount], tempii);
                // Unlike the other selectors, this one uses GetItem and passes each slot's
                // equipment ID instead of 0.
                TPWeapon.ShowWeapon(tempii, otherPinfo.equepmentIDs[icount]);
            }


        }
    }
}
