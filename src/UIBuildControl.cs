/*
 * Opens the equipment build and inlay lists. Each one rebuilds its list and then selects the first
 * item.
 */
using UnityEngine;

[global::System.Serializable]
public class UIBuildControl : MonoBehaviour
{
	public Transform[] TransDX;
	public UISprite[] SpriteDX;

	public EquepmentBuildControl equBuildCL;
	
	public GameObject baoshiGround;
	
	public EquepmentPunchControl equPunchCL;
	
	public virtual void Start()
	{
		
	}
	
	public virtual void Update()
	{
		
	}
	
	public virtual void showDaZao()
	{
		equBuildCL.resetList();
		StartCoroutine(equBuildCL.SelectFristInv());
	}
	
	public virtual void showXiangQian()
	{
		// The second coroutine starts as soon as the first one yields, so the two can overlap.
		StartCoroutine(equPunchCL.resetList());
		StartCoroutine(equPunchCL.SelectFristInv());
	}
	
	public virtual void Main()
	{
		
	}
}
