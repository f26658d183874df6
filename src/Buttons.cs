using UnityEngine;

[System.Serializable]
public class Buttons : MonoBehaviour{
	
	public UIButtonMessage buttonAttack;
	
	public SkillItem buttonSkill1;
	public SkillItem buttonSkill2;
	public SkillItem buttonSkill3;
	public SkillItem buttonSkill4;
	
	public void Update (){
		if (Input.GetKeyDown(KeyCode.J)){
			StartCoroutine(AllManage.SkillCLStatic.AttackSimple());
		}
		if (Input.GetKeyDown(KeyCode.K)){
			StartCoroutine(buttonSkill1.OnClick());
		}
		if (Input.GetKeyDown(KeyCode.L)){
			StartCoroutine(buttonSkill2.OnClick());
		}
		if (Input.GetKeyDown(KeyCode.I)){
			StartCoroutine(buttonSkill3.OnClick());
		}
		if (Input.GetKeyDown(KeyCode.O)){
			StartCoroutine(buttonSkill4.OnClick());
		}
		
		if (Input.GetKeyDown(KeyCode.Y)){
			// Both cameras take the opposite of the first camera's state, so they always switch
			// together.
			if (AllManage.uicamStatic.enabled){
				AllManage.uicamStatic.enabled = false;
				AllManage.uicam2Static.enabled = false;
			}else{
				AllManage.uicamStatic.enabled = true;
				AllManage.uicam2Static.enabled = true;
			}
			
		}
	}
}
