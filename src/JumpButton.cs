/*
 * Drives a jump button with a charge pool: ptime refills up to 30 over time, each jump costs 10,
 * and the ring sprite shows while at least 10 is stored.
 */
using System;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class JumpButton : UnityEngine.MonoBehaviour
{
	public Attack_simple ats;

	public float ptime = 30f;

	public float stime;

	public UISprite SpriteQuan;

	public UIFilledSprite iconCD;

	public void Start()
	{
		// If no Attack_simple is assigned, it falls back to the one on the main character, when
		// that character exists.
		if ((UnityEngine.Object)ats == (UnityEngine.Object)null && (bool)(UnityEngine.Object)PlayerStatus.MainCharacter) {
			ats = (Attack_simple)((UnityEngine.Component)PlayerStatus.MainCharacter).gameObject.GetComponent(typeof(Attack_simple));
		}
	}

	public void Update()
	{
		// The pool only recharges inside [0, 30). After one jump from 30 it sits at 20 and needs
		// about 10 seconds to refill; the fill amount at that point is 20/30 ≈ 0.67.
		if (!(ptime >= 30f) && !(ptime < 0f)) {
			ptime += UnityEngine.Time.deltaTime;
			iconCD.fillAmount = ptime / 30f;
			if (!(ptime <= 30.0)) {
				ptime = 30f;
			}
		}
		// The ring visibility is rechecked at most every 0.2 seconds.
		if (!(UnityEngine.Time.time <= stime) && SpriteQuan) {
			stime = UnityEngine.Time.time + 0.2f;
			if (!(ptime < 10f)) {
				if (!SpriteQuan.enabled) {
					SpriteQuan.enabled = true;
				}
			}
			else if (SpriteQuan.enabled) {
				SpriteQuan.enabled = false;
			}
		}
	}

	public virtual void OnClick()
	{
		// A jump needs a skill controller, more than 10 charge and an idle skill.
		if (AllManage.SkillCLStatic.ASkill && !(ptime <= 10.0) && !AllManage.SkillCLStatic.ASkill.busy) {
			ptime = (float)(ptime - 10.0);
			AllManage.SkillCLStatic.jump();
		}
	}

	/// <summary>
	/// Sets the icon full and drains it over o seconds; for example, o = 2 removes 0.5 per second.
	/// </summary>
	public virtual IEnumerator SkillCoolDown(float o)
	{
		int num = (int)(UnityEngine.Time.time + o);
		iconCD.fillAmount = 1f;
		while (iconCD.fillAmount > 0f) {
			iconCD.fillAmount -= 1f / o * UnityEngine.Time.deltaTime;
			yield return null;
		}
	}

	public void Main()
	{
	}
}
