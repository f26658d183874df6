/*
 * Serializable holder for per-slot armor and weapon mesh arrays, a breastplate texture array, two
 * name arrays and an icon sprite, with no behavior of its own.
 */
using UnityEngine;

[System.Serializable]
public class InventoryObjectClass {
	public Texture[] BreastplateTexture;//衣服
	public Mesh[] helmetModleMeshs;
	public Mesh[] shoudleModleMeshsR, shoudleModleMeshsL;
	public Mesh[] wristModleMeshsR, wristModleMeshsL;
	public Mesh[] LegModelMeshsR, LegModelMeshsL;
	public Mesh[] RearModelMeshs;
	public Mesh[] LongswordModleMeshs;
	public Mesh[] shortswordModleMeshs;
	public Mesh[] dunModleMeshs;
	
	
	public string[] midlName;
	public string[] backName;
	
	public UISprite iconSprite;
}
