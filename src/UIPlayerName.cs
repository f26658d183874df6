/*
 * Keeps a name tag over the par transform. setx fills in the name and any rank title. Then, once a
 * frame, it projects a point above par through the main camera to the screen and back out through
 * the UI camera, and scales the tag by its depth. When the loop ends, des returns the tag to the
 * font pool under index xx, but only if par is gone.
 */
using UnityEngine;
using System.Collections;
using System;

[global::System.Serializable]
public class UIPlayerName : MonoBehaviour
{
	private float mi;
	private float ma;
	private Vector3 screenPos;
	private Vector3 uiPos;
	private bool gensui;
	private Vector3 GSpos;
	private float gaodu;
	
	public Transform par;
	
	public Camera cameraToLookAt;
	public int xx; //对象池中内容的编号
	private Transform thistransform;
	public float ptime;
	// 选择统配或者玩家的统颜色
	public UISprite SpriteTeam;
	//统帅或者玩家的名字
	public UILabel LabelName;
	public UIPanel zipanel;
	
	/// <summary>
	/// 大小
	/// </summary>
	private float sc;
	private float sz;
	bool aa	=	true;
	
	public UISprite[] SpriteTitle;
	
	private PlayerStatus ps;
	private int rideGao;
	
	public virtual void Awake()
	{
		thistransform	=	transform;
	}
	
	public virtual IEnumerator setx(classHP Obj)
	{
		gensui	=	true;
		gaodu	=	Obj.gao; //头像名字显示开始的高度
		LabelName.text = Obj.name;
		if (Obj.rankLevel != 0)
		{
			SpriteTitle[0].enabled = true;
			SpriteTitle[1].enabled = true;
			SpriteTitle[0].spriteName	=	"name"	+	Obj.rankLevel;
			SpriteTitle[1].spriteName	=	"name"	+	Obj.rankLevel;
		}
		ps	=	Obj.ps;
		
		while (gensui && par != null && Camera.main != null)
		{
			sz	=	Camera.main.transform.InverseTransformPoint(par.position).z;
			
			// The scale is set from 50 / sz further down, so a negative scale means par was behind
			// the camera. The NaN check on y is also true in that case, and the tag is hidden.
			if (transform.localScale.x < 0 || !(transform.localScale.y >= 0))
			{
				transform.gameObject.active = false;
			}
			else
			{
				transform.gameObject.active = true;
			}
			
			// This runs on the first pass only. The panel is made non-static and enabled for one
			// frame so its widgets get laid out, and is then marked static again.
			if (aa && zipanel)
			{
				zipanel.widgetsAreStatic = false;
				
				zipanel.enabled = true;
				
				
				yield return false;
				zipanel.widgetsAreStatic = true;
				
				aa = false;
			}
			try
			{
				rideGao = 0;
				if (ps != null && ps.ridemod)
					rideGao = 1;
				screenPos = Camera.main.WorldToScreenPoint(new Vector3(par.position.x, par.position.y + 3.5f + rideGao, par.position.z));
				uiPos	=	AllManage.uicamStatic.ScreenToWorldPoint(screenPos);
				uiPos.z = sz;
				thistransform.position = uiPos;
				// The scale falls off with depth. For example, at depth 10 the tag's x and y scale
				// is 50 / 10 = 5.
				sc = 50 / sz;
				thistransform.localScale = new Vector3(sc, sc, 4);
			}
			catch (Exception) { }
			yield return false;
		}
		yield return des();
	}
	
	public virtual bool des()
	{
		if (par == null) shanchu();
		return true;
	}
	
	public virtual void shanchu()
	{
		try
		{
			AllResources.FontpoolStatic.UnspawnEffect(xx, gameObject);
		}
		catch (Exception) { }
	}
	
	public virtual void Main()
	{
		
	}
}
