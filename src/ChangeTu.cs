/*
 * Picks one of four loading images at random when Start runs, and assigns both the sprite name and
 * the atlas that holds it.
 */
using UnityEngine;

[System.Serializable]
public class ChangeTu : MonoBehaviour {
	public UISprite SpriteButt;
	public UIAtlas A1;
	public UIAtlas A2;
	public int ran1;

	public int ran2;
 	public void  Start () 
	{
		//Loding1024YX   Loding1024ZS    Loding1024FS       map1024
		var now = Random.Range(ran1, ran2);
		switch(now)
		{
			case 0:
				SpriteButt.atlas = A1;
				SpriteButt.spriteName = "Loding1024YX";
				break;
			case 1:
				SpriteButt.atlas =A1;
				SpriteButt.spriteName = "map1024";
				break;
			case 2:
				SpriteButt.atlas = A2;
				SpriteButt.spriteName = "Loding1024FS";
				break;	
			case 3:
				SpriteButt.atlas = A2;
				SpriteButt.spriteName = "Loding1024ZS";
				break;			
		}
	}
}
