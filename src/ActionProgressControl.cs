/*
 * Drives an on-screen charge bar. Start registers the instance in AllManage.actionProCL.
 * SetActionProgress shows and fills the bar, BreakActionProgress flashes it red and then hides it,
 * and CloseActionProgress hides it at once. The shared isAction flag lets a new charge that
 * arrives during the red flash keep the bar visible.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 蓄力条
/// </summary>
[System.Serializable]
public class ActionProgressControl : MonoBehaviour
{
	/// <summary>
	/// 蓄力对象
	/// </summary>
	public UISlider fsAction;
	/// <summary>
	/// 蓄力条
	/// </summary>
	public UISprite spriteAction;
	/// <summary>
	/// 对象
	/// </summary>
	public GameObject objAction;
	/// <summary>
	/// 是否开始蓄力
	/// </summary>
	public bool isAction = false;
	
	public virtual void Start ()
	{
		AllManage.actionProCL = this;
	}

	/// <summary>
	/// 设置进度条
	/// </summary>
	/// <param name="nowValue">当前值</param>
	/// <param name="MaxValue">最大值</param>
	public virtual void SetActionProgress(float nowValue,float MaxValue)
	{
		// This test reduces to nowValue > 0. The fill grows as nowValue falls: now 3 and max 10
		// give 0.7.
		if( MaxValue- nowValue < MaxValue)
		{
			if(isAction==false)isAction = true;
			if(spriteAction.color!=Color.white)spriteAction.color = Color.white;
			if(objAction.active==false)objAction.SetActiveRecursively(true);
			fsAction.sliderValue = (MaxValue-nowValue)/MaxValue;
		}else{
			if(objAction.active==true)objAction.SetActiveRecursively(false);
		}
	}

	public virtual IEnumerator BreakActionProgress()
	{
		if(objAction.active==true)
		{
			isAction = false;
			spriteAction.color = Color.red;
			yield return new WaitForSeconds(0.3f);
			// The bar is hidden only if no SetActionProgress call re-armed isAction during the 0.3
			// s wait.
			if(isAction==false)objAction.SetActiveRecursively(false);
		}
	}

	public virtual void CloseActionProgress()
	{
		if(objAction.active==true)
		{
			isAction = false;
			objAction.SetActiveRecursively(false);
		}
	}
}
