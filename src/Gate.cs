/*
 * Slides a networked gate about 15 units, one unit per second, along local -y when down is set and
 * otherwise along local x. Awake records the start coordinate in temph and the x direction in aa
 * (-1 when left), so it must run before any other method. OpenGate sends the coroutine as a
 * buffered Photon RPC, so players who join later also run it. OpenGateNow and ResteGate snap to
 * the open or the start position.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Gate : MonoBehaviour {
	
	public bool left;
	public bool down;

	private float height;
	private Transform ttt;
	private int aa;
	private float temph;
	
	private PhotonView photonView;
	
	public Gate()
	{
		aa =1;
	}
	public void Awake()
	{
		ttt = transform;
		temph = ttt.localPosition.x;
		if(down)
		{
			temph = ttt.localPosition.y;
		}
		if(left)
		{
			aa=-1;
		}
		photonView = (PhotonView)GetComponent(typeof(PhotonView));
	}
	
	public void OpenGate()
	{
		photonView.RPC("OpenGates",PhotonTargets.AllBuffered);
	}
	[RPC] public IEnumerator OpenGates()
	{
		if(down)
		{
		
			// height only grows, so once it reaches 15, later runs return immediately. The last
			// step can overshoot: for example, 14.99 plus a 0.02 frame ends at 15.01.
			while(height<15)
			{
				if(ttt)
				{ 
					Vector3 pos = ttt.localPosition;
					pos.y =ttt.localPosition.y - Time.deltaTime;
					ttt.localPosition = pos;
				
				}
				height =height+Time.deltaTime;
				yield return null;
			}
		}else
		{
			while(height<15)
			{
				if(ttt)
				{ 
					Vector3 pos = ttt.localPosition;
					pos.x =ttt.localPosition.x + aa * Time.deltaTime;
					ttt.localPosition = pos;
				
				}
				height =height+Time.deltaTime;
				yield return null;
			}	
		}
	}
	
	public void OpenGateNow()
	{
		Vector3 pos = ttt.localPosition;
		if(down)
		{
			pos.y =temph-15;
		}else
		{
			pos.x =temph+aa*15;
		}
		ttt.localPosition = pos;
	}
	
	public void ResteGate()
	{
		Vector3 pos = ttt.localPosition;
		if(down)
		{
			pos.y =temph;
		}else
		{
			pos.x =temph;
		}
		ttt.localPosition = pos;
	}
}
