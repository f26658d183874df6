using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The difficulty marks of the dungeon panel: Difficulty picks one (0 normal, 1 elite,
/// 2 hero) and RefreshBtns shows the picked mark on the panel and on each map icon.</summary>
[Serializable]
public class RefreshMapItemStart : MonoBehaviour
{
	public int difficulty;
	public GameObject[] marks;
	public List<GameObject> listBtns = new List<GameObject>();

	public virtual void Difficulty(int i)
	{
		difficulty = i;
	}

	public virtual void RefreshBtns(List<GameObject> btns)
	{
		listBtns = btns;
		RefreshBtns();
	}

	public virtual void RefreshBtns()
	{
		if (marks != null)
			for (int i = 0; i < marks.Length; i++)
				if (marks[i]) marks[i].SetActiveRecursively(i == difficulty);
	}
}
