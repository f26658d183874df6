/*
 * Drives a production panel that has two tab rows. The left tabs set a level range and the bottom
 * tabs set nowSelectPro, both on AllManage.inventoryProduceStatic. Every selection highlights its
 * tab sprite, dims the others and refreshes the list. Start picks the first tab of each row, which
 * triggers RefreshList twice.
 */
using UnityEngine;

[System.Serializable]
public class ProduceUIControl : MonoBehaviour
{
	public int leftID;
	public int downID;
	public UISprite[] spriteLefts;
	public UISprite[] spriteDowns;
	
	public string leftOnName="";
	public string leftOffName="";
	public string downOnName="";
	public string downOffName="";
	
	public void Start ()
	{
		UIInit();
	}

	public void UIInit ()
	{
		SelectLeft1();
		SelectDown1();
	}
	
	public void SelectLeft1 ()
	{
		// Tab 1 covers levels 20–39, tab 2 covers 40–59, and tab 3 covers only level 60.
		AllManage.inventoryProduceStatic.nowSelectLevelMin=20;
		AllManage.inventoryProduceStatic.nowSelectLevelMax=39;
		SelectLeftAsID(1);
	}
	public void SelectLeft2 ()
	{
		AllManage.inventoryProduceStatic.nowSelectLevelMin=40;
		AllManage.inventoryProduceStatic.nowSelectLevelMax=59;
		SelectLeftAsID(2);
	}
	
	public void SelectLeft3 ()
	{
		AllManage.inventoryProduceStatic.nowSelectLevelMin=60;
		AllManage.inventoryProduceStatic.nowSelectLevelMax=60;
		SelectLeftAsID(3);
	}
	
	public void SelectDown1 ()
	{
		AllManage.inventoryProduceStatic.nowSelectPro=1;
		SelectDownAsID(1);
	}
	public void SelectDown2 ()
	{
		AllManage.inventoryProduceStatic.nowSelectPro=2;
		SelectDownAsID(2);
	}
	
	public void SelectDown3 ()
	{
		AllManage.inventoryProduceStatic.nowSelectPro=3;
		SelectDownAsID(3);
	}
	
	public void SelectLeftAsID (int id)
	{
		leftID = id;
		// Tabs are indexed 1 to 3, so each sprite array needs at least four elements, and element
		// 0 is never touched. Every tab is dimmed first, then the selected one is lit.
		spriteLefts[1].spriteName = leftOffName;
		spriteLefts[2].spriteName = leftOffName;
		spriteLefts[3].spriteName = leftOffName;
		spriteLefts[leftID].spriteName = leftOnName;
		AllManage.inventoryProduceStatic.RefreshList();
	}
	
	public void SelectDownAsID (int id)
	{
		downID = id;
		spriteDowns[1].spriteName = downOffName;
		spriteDowns[2].spriteName = downOffName;
		spriteDowns[3].spriteName = downOffName;
		spriteDowns[downID].spriteName = downOnName;
		AllManage.inventoryProduceStatic.RefreshList();
	}
}
