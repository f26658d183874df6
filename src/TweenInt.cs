using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A number tween run as a coroutine: from "fromvalue" to "tovalue" over "time" seconds; each
/// frame it calls "onupdate" and at the end "oncomplete", both with "onupdatetarget". value is the
/// current number.
/// </summary>
public class TweenInt
{
	public static int value;

	public static IEnumerator Begin(Hashtable args)
	{
		int from = Convert.ToInt32(args["fromvalue"]);
		int to = Convert.ToInt32(args["tovalue"]);
		float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		object target = args["onupdatetarget"];
		UpdateMethod onUpdate = args["onupdate"] as UpdateMethod;
		UpdateMethod onComplete = args["oncomplete"] as UpdateMethod;
		float t = 0;
		while (t < time)
		{
			t += Time.deltaTime;
			value = (int)Mathf.Lerp(from, to, t / time);
			if (onUpdate != null) onUpdate(target);
			yield return null;
		}
		value = to;
		if (onComplete != null) onComplete(target);
	}
}
