using System;
using System.Collections;
using UnityEngine;

/// <summary>The mail panel: the item attached to the mail being written (invStr) and the game
/// master's mail, opened by UIAllPanelControl.callMail once this panel exists.</summary>
[Serializable]
public class MailInfo : MonoBehaviour
{
	public string invStr = string.Empty;
	public GameObject objGMMail;

	public virtual void Awake()
	{
		UIAllPanelControl.mi = this;
	}

	public virtual IEnumerator OpenGMMail()
	{
		yield return null;
		if (objGMMail) objGMMail.SetActiveRecursively(true);
	}
}
