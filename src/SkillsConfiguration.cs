/*
 * Loads the player skill table and configures the three class skill sets with class keys "1", "2"
 * and "3". After a pause, it configures the TiShen sets with the same keys.
 */
using UnityEngine;
using System.Collections;
using yuan;

[System.Serializable]
public class SkillsConfiguration : MonoBehaviour {
	
	public ActiveSkill aSkillSoldier;
	public ActiveSkill aSkillRanger;
	public ActiveSkill aSkillMaster;
	
	public ActiveSkill aSkillSoldierNew;
	public ActiveSkill aSkillRangerNew;
	public ActiveSkill aSkillMasterNew;

	public ActiveSkill aSkillSoldierTiShen;
	public ActiveSkill aSkillRangerTiShen;
	public ActiveSkill aSkillMasterTiShen;
	[System.NonSerialized]
	public static yuan.YuanMemoryDB.YuanTable PlayerSkill = new yuan.YuanMemoryDB.YuanTable("ytPlayerSkill1","id");
	
	public virtual void Start () {
		PlayerSkill =  YuanUnityPhoton.GetYuanUnityPhotonInstantiate ().ytPlayerSkill;
		StartCoroutine(ConfigurationSkills());
	}

	public virtual IEnumerator ConfigurationSkills () {
	
		aSkillSoldier.SetConfigurationSkills (PlayerSkill,"1");
		aSkillRanger.SetConfigurationSkills (PlayerSkill,"2");
		aSkillMaster.SetConfigurationSkills (PlayerSkill,"3");
		
		// The TiShen sets are configured 24 frames after the main sets, so the main sets always
		// come first.
		yield return null;yield return null;yield return null;yield return null;
		yield return null;yield return null;yield return null;yield return null;
		yield return null;yield return null;yield return null;yield return null;
		yield return null;yield return null;yield return null;yield return null;
		yield return null;yield return null;yield return null;yield return null;
		yield return null;yield return null;yield return null;yield return null;

		aSkillSoldierTiShen.SetConfigurationSkills (PlayerSkill,"1");
		aSkillRangerTiShen.SetConfigurationSkills (PlayerSkill,"2");
		aSkillMasterTiShen.SetConfigurationSkills (PlayerSkill,"3");
	}

	public virtual void Main () {}
}
