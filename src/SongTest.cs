/*
 * Song subclass that overrides Awake and Start with empty bodies.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SongTest : Song
{
	public override void Awake (){
	}
	
	public override IEnumerator Start ()
	{
		yield break;
	}
}
