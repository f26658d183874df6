/*
 * Maps nine button handlers to skill casts for three professions and throttles them with a busy
 * flag. Each handler starts Skill with a profession code and a skill ID. The codes are 1 Soldier,
 * 2 Robber and 3 Master, matching ProfessionType. Skill passes the ID to the matching ActiveSkill.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[Serializable]
public class PlayerCreatToSkill : MonoBehaviour
{

	public ActiveSkill aSkillSoldier;

	public ActiveSkill aSkillRanger;

	public ActiveSkill aSkillMaster;

	/// <summary>
	/// True from a cast until two seconds later, or until IsBusyClick clears it early.
	/// </summary>
	private bool busy;

	public virtual void  MasterClickGeneral (){ StartCoroutine_Auto(Skill(3, 2)); }

	public virtual void  MasterClickSkill1 (){ StartCoroutine_Auto(Skill(3, 12)); }

	public virtual void  MasterClickSkill2 (){ StartCoroutine_Auto(Skill(3, 7)); }

	public virtual void  RobberClickGeneral (){ StartCoroutine_Auto(Skill(2, 1)); }

	public virtual void  RobberClickSkill1 (){ StartCoroutine_Auto(Skill(2, 10)); }

	public virtual void  RobberClickSkill2 (){ StartCoroutine_Auto(Skill(2, 5)); }

	public virtual void  SoldierClickGeneral (){ StartCoroutine_Auto(Skill(1, 1)); }

	public virtual void  SoldierClickSkill1 (){ StartCoroutine_Auto(Skill(1, 7)); }

	public virtual void  SoldierClickSkill2 (){ StartCoroutine_Auto(Skill(1, 11)); }

	public virtual void  IsBusyClick (){ busy = false; }

	public virtual IEnumerator  Skill ( int ClickPro , int ClickSkillID ){
		// Clicks during the busy window are dropped, not queued.
		if ( busy )
		{
			yield break;
		}
		busy = true;
		int tempClickPro = ClickPro;
		// Any other profession code casts nothing but still holds busy for two seconds.
		if ( tempClickPro == 1 )
		{
			aSkillSoldier.AttackSkill(ClickSkillID);
		}
		else if ( tempClickPro == 2 )
		{
			aSkillRanger.AttackSkill(ClickSkillID);
		}
		else if ( tempClickPro == 3 )
		{
			aSkillMaster.AttackSkill(ClickSkillID);
		}
		// Busy is cleared after this wait regardless of later casts. If IsBusyClick frees it at 1
		// s and a new cast starts at 1.5 s, this clear at 2 s ends the new cast's window after
		// only 0.5 s.
		yield return new WaitForSeconds((( float )2));
		busy = false;
	}
}
