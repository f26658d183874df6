using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>Takes a number off an item stack ("iiii,nn,b": the count is characters 5-6).</summary>
[Serializable]
public class UseItemNum : MonoBehaviour
{
	public virtual void Awake()
	{
		AllManage.uusStatic = this;
	}

	/// <summary>The stack less num, with the count kept two digits; an emptied stack is "".</summary>
	public virtual string useItemNum(string invID, int num)
	{
		int left = UnityBuiltins.parseInt(invID.Substring(5, 2)) - num;
		if (left <= 0) return string.Empty;
		return invID.Substring(0, 5) + (left < 10 ? "0" : string.Empty) + left + "," + invID.Substring(8, 1);
	}
}
