/*
 * Shows or hides the one child object on request, and does nothing if childObj is not assigned.
 */
using UnityEngine;
using Object = UnityEngine.Object;

[System.Serializable]
public class ViewActiveSwitch : MonoBehaviour
{
	public GameObject childObj;
	
	public virtual void ViewOpen()
	{
		if (childObj) childObj.SetActive(true);
	}
	
	public virtual void ViewClose()
	{
		if (childObj) childObj.SetActive(false);
	}
	
	public virtual void Main()
	{
		
	}
}
