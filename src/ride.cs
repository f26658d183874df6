/*
 * Makes the ride's animation loop by default while jumpstart and jumpend play once on layer 1
 * above it, and swaps the renderer's main texture by index.
 */
using UnityEngine;
[System.Serializable]
public class ride : MonoBehaviour
{
	public Texture[] expTexture;
	public Animation rideanim_;
	public Transform rideroot;
	public int TextureID;
	public Renderer rd;
	
		public virtual void Start (){
				rideanim_.wrapMode=WrapMode.Loop;
		rideanim_["jumpstart"].layer=1;
		rideanim_["jumpstart"].wrapMode=WrapMode.Once;
		rideanim_["jumpend"].layer=1;
		rideanim_["jumpend"].wrapMode=WrapMode.Once;
		
		
		
				}
		
		public virtual void ChangeTexture ( int id  ){
				
				
				TextureID=id;
				rd.material.mainTexture=expTexture[TextureID];
		}
}
