/*
 * Builds allHelps from the Loading.GameHelp table one frame after Start, with one HelpClass per
 * row.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using System.Collections;
using System.Collections.Generic;
[Serializable]
public class HelpControl : MonoBehaviour
{
	public HelpClass[] allHelps;
	
	public virtual IEnumerator Start()
	{
		// Start yields once, so the table is read on the next frame.
		yield return null;
		WaitForSeconds dele = new WaitForSeconds(1f);
		GetAllHelps();
	}
	
	public virtual void GetAllHelps()
	{
		int k = 0;
		
		allHelps = new HelpClass[Loading.GameHelp.Rows.Count];
		for (k = 0; k < Loading.GameHelp.Rows.Count; ++k)
		{
			allHelps[k] = new HelpClass();
			// HelpType is parsed as an integer; the name and the info are copied as text.
			allHelps[k].helpType = UnityBuiltins.parseInt(Loading.GameHelp.Rows[k]["HelpType"].YuanColumnText);
			allHelps[k].helpName = Loading.GameHelp.Rows[k]["HelpName"].YuanColumnText;
			allHelps[k].helpInfo = Loading.GameHelp.Rows[k]["HelpInfo"].YuanColumnText;
		}
	}
	
	public virtual void Main()
	{
	}
}
