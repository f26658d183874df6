/*
 * Builds InventoryItem records from packed item ID strings. Fixed character positions in an ID
 * give profession, slot, level, quality, stat digits, a build number and gem holes, and the
 * methods turn these into stats, prices, names, icon names and, for gear, hidden preview models.
 * GetItem and GetItemInfo are the entry points. Both send pet, soul, ride and recipe IDs on to
 * GetSoulInfo or GetFormulaInfo, and for gear both rely on getQuality, GetInvFenMuAsQuality and
 * getAtb for the numbers. Table lookups scan the item, pet and blueprint tables held by the
 * YuanUnityPhoton instance, so Start must have run first. SoldierInv and SoldierInvOther rebind
 * the shared mesh, material and effect fields on every call before reading them.
 */
using UnityEngine;
using yuan;

[System.Serializable]
public class Inventorymaker:MonoBehaviour{
	// Fields.
	public InventoryItem loot = null;
	/// <summary>
	/// Per-profession model sets. SoldierInv and SoldierInvOther copy their mesh and texture arrays
	/// into the fields below by the item's profession: Soldier from zhanshiObj, Robber from
	/// gongshouObj, Master from fashiObj.
	/// </summary>
	public InventoryObjectClass zhanshiObj = null;
	public InventoryObjectClass fashiObj = null;
	public InventoryObjectClass gongshouObj = null;
	/// <summary>
	/// These arrays are overwritten by each SoldierInv or SoldierInvOther call with the selected
	/// profession's set, so inspector values here are replaced at runtime.
	/// </summary>
	public Texture[] BreastplateTexture;
	public Mesh[] helmetModleMeshs;
	public Mesh[] shoudleModleMeshsR;
	public Mesh[] shoudleModleMeshsL;
	public Mesh[] wristModleMeshsR;
	public Mesh[] wristModleMeshsL;
	public Mesh[] LegModelMeshsR;
	public Mesh[] LegModelMeshsL;
	public Mesh[] RearModelMeshs;
	/// <summary>
	/// Read only by the fixed ID list in SoldierInv; newRearModelMeshs and newRearParticles are
	/// indexed in parallel with entries 0 to 8.
	/// </summary>
	public Mesh[] newRearModelMeshs;
	public GameObject[] newRearParticles;
	/// <summary>
	/// The fixed ID lists in SoldierInv use entries 0 to 9 for the first model and 10 to 16 for the
	/// second, so this array needs at least 17 entries whenever those IDs occur.
	/// </summary>
	public Mesh[] newLTModelMeshs;
	public Texture newLTModleTexture;
	public Material newLTModleMaterials;
	/// <summary>
	/// Entries 0 to 2 are picked by the fixed ID list at the end of SoldierInv, whatever the item's
	/// slot.
	/// </summary>
	public Texture[] newLTBreastplateTexture;
	public Material newModleMaterials;
	public Texture newModleTexture;
	public Mesh[] LongswordModleMeshs;
	public Mesh[] shortswordModleMeshs;
	public Mesh[] dunModleMeshs;
	/// <summary>
	/// Armor slots take their material from MaterialsArmmo and weapon slots from MaterialsWeapon;
	/// the index is derived from level and quality and capped at the last entry.
	/// </summary>
	public Material[] MaterialsArmmo;
	public Material[] MaterialsWeapon;
	public GameObject[] EffectsLongsword;
	public GameObject[] EffectsLongaxe;
	public GameObject[] Effectsshortsword;
	public GameObject[] Effectsdun;
	public GameObject[] EffectsBow;
	public GameObject[] EffectsShortstaff;
	public GameObject[] EffectsLongstaff;
	public GameObject[] EffectsRear;
	public GameObject[] Effectsshoudle;

	public GameObject Lastsword;
	public GameObject LastEZicon;
	public GameObject LastEffect;

	/// <summary>
	/// Name fragments are localized through AllManage.AllMge.Loc. backName is indexed by quality
	/// and profession, five entries per profession, so index 0 to 14; midlName is indexed by level
	/// band. An item name is backName, then midlName, then the slot or weapon word.
	/// </summary>
	public string[] midlName;
	public string[] backName;

	private	int maketype;
	/// <summary>
	/// Working selection shared by SoldierInv and SoldierInvOther: the slot switch sets these
	/// fields and they are read later in the same call; they keep their values between calls.
	/// </summary>
	private Mesh[] ModleMeshs1;
	private Mesh[] ModleMeshs2;
	private Material[] ModleMaterials;
	private Texture[] BreastTexture;
	/// <summary>
	/// Written only on the breastplate path and by the fixed ID list at the end of SoldierInv, and
	/// never cleared, so it holds the last texture any call chose.
	/// </summary>
	private Texture MainBodyTexture;
	private GameObject[] Effects1;
	private GameObject[] Effects2;
	private string itemNametemp;
	private int typ;
	private int wei;
	/// <summary>
	/// Start replaces both tables with the ones held by the YuanUnityPhoton instance;
	/// GetItemIDAsStr, GetPetIDAsStr and GetRideIDAsStr scan these fields.
	/// </summary>
	public yuan.YuanMemoryDB.YuanTable StoreItem=new yuan.YuanMemoryDB.YuanTable("StoreItem","id");
	public yuan.YuanMemoryDB.YuanTable PlayerPet = new yuan.YuanMemoryDB.YuanTable("PlayerPet1", "id");
	public bool mm;
	/// <summary>
	/// Handed by reference to each built item as weaponTypeStr; GetItem and GetItemInfo index it by
	/// (int)slotType to get the localization key of the slot word.
	/// </summary>
	public string[] WeaponTypeStr;
	public string[] ProfessionTypeStr;
	public string[] wuqiTypeStr;
	[System.NonSerialized]
	public static string[] wuqiTypeStrStatic;
	/// <summary>
	/// Given to every itemABT that getAtb creates, as its iStr.
	/// </summary>
	public string[] AbtTypeStr;
	/// <summary>
	/// GetFormulaInfo indexes these by the raw quality digit, not the folded one, so a quality 9
	/// recipe reads entry 9.
	/// </summary>
	public string[] FormulaTypeStrZhanShi;
	public string[] FormulaTypeStrFaShi;
	public string[] FormulaTypeStrYouXia;

	public UIAtlas InvAtlas;


	/// <summary>
	/// First ID digit as parsed by GetItem and GetItemInfo; it is a field, so it keeps the last
	/// parsed value between calls.
	/// </summary>
	private int useID;
	private int TopLevel=100;
	public GameObject[] Effectbeijia;
	public GameObject[] Effectdun;
	public GameObject[] Effectfutou;
	public GameObject[] Effectgong;
	public GameObject[] Effectfazhang;
	public GameObject[] Effectdajian;
	public GameObject[] EffectShoudleL;
	public GameObject[] EffectShoudleR;
	public GameObject[] EffectShuangDao;

	public string[] NameSoul;
	public string[] NameDigest;
	public string[] InfoSoul;
	public string[] InfoDigest;
	/// <summary>
	/// Separator for 'J' recipe IDs; GetFormulaInfo keeps only the text before the first one.
	/// </summary>
	private string DStr=",";
	public InventoryCangku invCangKu;
	/// <summary>
	/// Per-slot multiplier indexed by (int)slotType - 1. It scales armor, endurance, primary stats,
	/// attribute values, gold prices and recipe material counts, so it needs an entry for every
	/// slot value used.
	/// </summary>
	public float[] itemXiuZheng;
	/// <summary>
	/// Icon name tables read by GetIconNum: Soldier uses iconZhanShi, Robber iconYouXia and Master
	/// iconFaShi.
	/// </summary>
	public IconNum iconZhanShi;
	public IconNum iconFaShi;
	public IconNum iconYouXia;
	/// <summary>
	/// Color prefixes for LabelName, indexed by quality folded from 6..9 down to 2..5, so entries 0
	/// to 5 are read.
	/// </summary>
	public string[] yanseStrs;
	/// <summary>
	/// Meshes that LookTou compares by name.
	/// </summary>
	public Mesh[] toukuis;
	/// <summary>
	/// Color prefixes for ResolveInventory, indexed the same folded way as yanseStrs.
	/// </summary>
	public string[] colors;
	/// <summary>
	/// Registers this instance as the global AllResources.InvmakerStatic; a later Awake on another
	/// instance overwrites it.
	/// </summary>
	public virtual void Awake() {
		AllResources.InvmakerStatic=this;
			}
	/// <summary>
	/// Start registers only if no instance is registered yet. It then swaps in the shared item and
	/// pet tables that all the lookup helpers scan.
	/// </summary>
	public virtual void Start() {
		if(!AllResources.InvmakerStatic)AllResources.InvmakerStatic=this;
		wuqiTypeStrStatic=wuqiTypeStr;
		StoreItem=YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytGameItem;
		PlayerPet = YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytPlayerPet;
			}
	/// <summary>
	/// Decodes an equipment or consumable ID into a new InventoryItem; the inv argument is
	/// replaced, not read. Gear IDs are read up to position 24, so they need at least 25
	/// characters. Unlike GetItemInfo, it has no try/catch, computes no prices and builds preview
	/// models through SoldierInv.
	/// </summary>
	public virtual InventoryItem GetItem(string ItemID,InventoryItem inv) {
			// An 'x' or 'y' prefix is resolved against ProID in row 0 of InventoryControl.yt: 'x'
			// becomes ProID and 'y' becomes ProID + 3. With ProID 2, 'x1...' turns into '21...'
			// and 'y1...' into '51...'.
			if(ItemID.Substring(0,1)=="x")ItemID=int.Parse(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText)+ItemID.Substring(1,ItemID.Length-1);
				else if(ItemID.Substring(0,1)=="y")ItemID=(int.Parse(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText)+3)+ItemID.Substring(1,ItemID.Length-1);
			bool isconsumables=false;
			inv=new InventoryItem();
			inv.weaponTypeStr=WeaponTypeStr;
			inv.professionTypeStr=ProfessionTypeStr;
			inv.holeItems=new string[3];
			inv.itemID=ItemID;
 			// Digit 0 sets the family: 1 to 3 and 4 to 6 are gear for the three professions, 7 is
 			// pet, soul or ride, and any other digit is handled as a consumable.
 			useID=int.Parse(ItemID.Substring(0,1));
			// For families 1 to 3 the slot value is digit 1 plus 9, and for 4 to 6 it is digit 1
			// itself; for example '25...' gives slot value 14 and '52...' gives 5.
			if(useID<=3)inv.slotType=(SlotType)(int.Parse(ItemID.Substring(1,1))+9);
			else if(useID<=6)
				inv.slotType=(SlotType)int.Parse(ItemID.Substring(1,1));
			else {
				if(useID==7){
					// 萌兽物品表
					inv=GetSoulInfo(ItemID,inv);
					return inv;
				}
				isconsumables=true;
			}
			// 1, 2 or 3 by profession; used only to choose the backName block.
			int professiontype=1;
			// Consumable layout: digit 1 is the type, digits 2-3 the value and icon suffix, digits
			// 6-7 the quantity. The slot is the raw first digit cast to SlotType.
			if(isconsumables){
				inv.slotType=(SlotType)int.Parse(ItemID.Substring(0,1));
				inv.consumablesType=(ConsumablesType)int.Parse(ItemID.Substring(1,1));
				inv.consumablesValue=ItemID.Substring(2,2);
				inv.consumablesNum=int.Parse(ItemID.Substring(6,2));
				inv.atlasStr="UIP_Gem_"+ItemID.Substring(2,2);
			}else{
				// Families 1/4, 2/5 and 3/6 map to Soldier, Robber and Master, with WeaponPlus 0,
				// 2 and 4.
				if(useID==1 || useID==4){
					// 战士
					inv.professionType=ProfessionType.Soldier;
					inv.WeaponPlus=0;
					professiontype=1;

				} else if(useID==2 || useID==5){
					//猎人
					inv.professionType=ProfessionType.Robber;
					inv.WeaponPlus=2;
					professiontype=2;
				} else if(useID==3 || useID==6){
					// 法师
					inv.professionType=ProfessionType.Master;
					inv.WeaponPlus=4;
					professiontype=3;

				}
				// Gear layout: level 2-3, quality 4, endurance 5, primary-stat digit 6, then three
				// attribute pairs at 7-8, 9-10 and 11-12 (kind digit, then weight digit), build
				// 15-17, hole count 18, and three two-digit holes at 19-24.
				inv.itemLevel=int.Parse(ItemID.Substring(2,2));
				inv.itemQuality=int.Parse(ItemID.Substring(4,1));
				
				inv.itemEndurance=int.Parse(ItemID.Substring(5,1));
				inv.itemProAbt=int.Parse(ItemID.Substring(6,1));
				inv.itemAbt1=ItemID.Substring(7,2);
				inv.itemAbt2=ItemID.Substring(9,2);
				inv.itemAbt3=ItemID.Substring(11,2);
				inv.itemBuild=ItemID.Substring(15,3);
				inv.itemHole=int.Parse(ItemID.Substring(18,1));
				inv.itemHole1=ItemID.Substring(19,2);
				inv.itemHole2=ItemID.Substring(21,2);
				inv.itemHole3=ItemID.Substring(23,2);
				inv.holeAttr1=GetHoleAttr(inv.holeAttr1,inv.itemHole1);
				inv.holeAttr2=GetHoleAttr(inv.holeAttr2,inv.itemHole2);
				inv.holeAttr3=GetHoleAttr(inv.holeAttr3,inv.itemHole3);
				// Quality is folded for the icon: 6 to 9 become 2 to 5, so quality 9 uses the same
				// icon band as quality 5.
				int itemqq=0;
				if(inv.itemQuality>5)itemqq=inv.itemQuality-4;
				else itemqq=inv.itemQuality;


				inv.atlasStr=GetIconNum(inv.professionType,inv.slotType,inv.itemLevel,itemqq);
			
				int pinzhilevel=0;

				// For level 30 and quality 3, pinzhilevel is 30*7+12 = 222; every stat below
				// starts from this value.
				pinzhilevel=getQuality(inv.itemQuality,inv.itemLevel);
				inv.ItemPinZhiLevel = pinzhilevel;
				// Weapons get attack only, except a Soldier Weapon1, which also gets armor. At
				// 222, that weapon has attack (int)(0.56*222+40) = 164 and armor
				// (int)((0.6*222+40)*1.2) = 207. Other weapons get (int)(0.68*222+56) = 206
				// attack.
				if(inv.slotType==SlotType.Weapon1 || inv.slotType==SlotType.Weapon2){
					if(inv.slotType==SlotType.Weapon1&&inv.professionType==ProfessionType.Soldier){
						inv.ATatk=((int)(0.56f*pinzhilevel+40));
						inv.ATarmor=(int)((0.6f*pinzhilevel+40)*1.2f);
					}
					else 
						inv.ATatk=((int)(0.68f*pinzhilevel+56));
				
				}
				else {
					// Non-weapons get armor by profession, scaled by the slot multiplier. At 222
					// with multiplier 1: Master (int)100.8 = 100, Robber 159, Soldier 217.
					if(inv.professionType==ProfessionType.Master){
						inv.ATarmor=((int)((0.4f*pinzhilevel+12)*itemXiuZheng[(int)inv.slotType-1]));
					}
					else if(inv.professionType==ProfessionType.Robber)
						inv.ATarmor=(int)(((0.6f*pinzhilevel+26))*itemXiuZheng[(int)inv.slotType-1]);
					else if(inv.professionType==ProfessionType.Soldier)
						inv.ATarmor=(int)(((0.8f*pinzhilevel+40))*itemXiuZheng[(int)inv.slotType-1]);
				}
								int tenMUL = 0;		
				// tenMUL is the sum of the weight digits that count for this quality; it divides
				// every stat share below.
				tenMUL=GetInvFenMuAsQuality(inv);
				// Integer division runs first: with endurance 4 and tenMUL 15, 222*4/15 = 59, and
				// 59/0.66 with multiplier 1 truncates to 89.
				inv.ATnaili=((int)((pinzhilevel*inv.itemEndurance)/tenMUL/0.66f*itemXiuZheng[(int)inv.slotType-1]));
				// Only the profession's own primary stat is filled from digit 6 and clamped to at
				// least 1; the other two primary stats are not set here.
				if(inv.professionType==ProfessionType.Soldier){
					inv.ATliliang=((int)((pinzhilevel*inv.itemProAbt)/tenMUL/0.66f*itemXiuZheng[(int)inv.slotType-1]));
					inv.ATliliang=Mathf.Clamp(inv.ATliliang, 1,999999);
				}else if(inv.professionType==ProfessionType.Robber){
					inv.ATminjie=((int)((pinzhilevel*inv.itemProAbt)/tenMUL/0.66f*itemXiuZheng[(int)inv.slotType-1]));
					inv.ATminjie=Mathf.Clamp(inv.ATminjie, 1,999999);
				}else if(inv.professionType==ProfessionType.Master){
					inv.ATzhili=((int)((pinzhilevel*inv.itemProAbt)/tenMUL/0.66f*itemXiuZheng[(int)inv.slotType-1]));
					inv.ATzhili=Mathf.Clamp(inv.ATzhili, 1,999999);
				}

				// getAtb resolves each attribute pair into ATabt1..3. The index argument picks
				// which one is filled and which quality tiers keep a value.
				inv=getAtb(inv.itemAbt1,pinzhilevel,inv.slotType,inv.professionType,inv,1,tenMUL);
				inv=getAtb(inv.itemAbt2,pinzhilevel,inv.slotType,inv.professionType,inv,2,tenMUL);
				inv=getAtb(inv.itemAbt3,pinzhilevel,inv.slotType,inv.professionType,inv,3,tenMUL);
				// Here the score is pinzhilevel plus the build number, e.g. 222 + 120 = 342.
				inv.ATzongfen=pinzhilevel+int.Parse(inv.itemBuild);
				// 形成物品名三个string[] arrays分别是前语，中媒，和后词；
				
				int m;
				int n;
				// Level band for the middle name: level 30 with 10 midlName entries gives
				// (int)(3*10*0.1) = 3. This method does not clamp it, so level and array length
				// must keep it in range.
				m=(int)(inv.itemLevel/10*(midlName.Length)*0.1f);
				int c=inv.itemQuality;
				if(inv.itemQuality>5)c=inv.itemQuality-4;
				// Folded quality plus five per profession minus six: a Soldier at quality 1 gives
				// 0, a Robber at quality 3 gives 7, and a Master at quality 5 or 9 gives 14.
				n=c+(professiontype)*5-6;
				string wono=null;/// (物品种类)
				// The slot word is the localized weaponTypeStr entry at the slot value. Weapons
				// replace it with the word GetWeaponName derives from the chosen mesh, which is
				// null when no prefix matches.
				wono=AllManage.AllMge.Loc.Get(inv.weaponTypeStr[(int)inv.slotType]);
				
				if(inv.slotType==SlotType.Weapon1 || inv.slotType==SlotType.Weapon2){
					wono=GetWeaponName(ItemID,inv);
				}
				inv.itemName=AllManage.AllMge.Loc.Get(backName[n])+AllManage.AllMge.Loc.Get(midlName[m])
					+wono;
				// SoldierInv runs on the unfolded slot and adds the hidden preview models and the
				// body texture to the item.
				inv=SoldierInv(ItemID,inv);
		
			}	


			// Weapon2 is folded into Weapon1 with WeaponType weapon2, so holders see a single
			// weapon slot and read the hand count from WeaponType.
			if(inv.slotType==SlotType.Weapon2){
				inv.slotType=SlotType.Weapon1;
				inv.WeaponType=PlayerWeaponType.weapon2;
			}else if(inv.slotType==SlotType.Weapon1){
				inv.WeaponType=PlayerWeaponType.weapon1;
			}
				// Final clamps keep every stat at least 1, so an attribute that getAtb zeroed for
				// its quality tier ends up as 1.
				inv.ATatk=Mathf.Clamp(inv.ATatk,1,999999);	
				inv.ATarmor=Mathf.Clamp(inv.ATarmor,1,999999);	
				inv.ATnaili=Mathf.Clamp(inv.ATnaili,1,999999);
				
				if(inv.ATabt1!=null)inv.ATabt1.iValue=Mathf.Clamp(inv.ATabt1.iValue,1,999999);
				if(inv.ATabt2!=null)inv.ATabt2.iValue=Mathf.Clamp(inv.ATabt2.iValue,1,999999);
				if(inv.ATabt3!=null)inv.ATabt3.iValue=Mathf.Clamp(inv.ATabt3.iValue,1,999999);
			return inv;
		}
	/// <summary>
	/// '00' marks an empty hole and yields null. Otherwise the first digit is the hole type and the
	/// second its value, so '35' gives type 3 with value 5. The incoming hAttr is not read.
	/// </summary>
	public virtual HoleAttr GetHoleAttr(HoleAttr hAttr,string hole) {
			if(hole!="00"){
				hAttr=new HoleAttr();
				hAttr.hType=(holeType)int.Parse(hole.Substring(0,1));
				hAttr.hValue=int.Parse(hole.Substring(1,1));
				return hAttr;
			}
			return null;
		}
	/// <summary>
	/// Chooses the profession's model arrays, then the slot's meshes, material array and effect
	/// prefabs. For slots with models it creates up to two inactive GameObjects carrying a
	/// CloneMesh component and stores them in inv.itemmodle1 and itemmodle2. Rings, collars and
	/// belts get no model, and breastplates get only a body texture.
	/// </summary>
	public virtual InventoryItem SoldierInv(string ItemID,InventoryItem inv) {
			int tentemp;
			int medltemp;
			int backtntemp;
			int itemleveltemp;
			int itemidtemp=0;
			bool gettrue=false;

			GameObject[] e1=null;
            GameObject[] e2=null;
            GameObject[] e3=null;
			gettrue=true;
			// e1 and e2 are a Weapon1's effects for its first and second model, and e3 is the
			// Weapon2 effect set; the Master branch has no second weapon mesh set.
			if(inv.professionType==ProfessionType.Soldier){
				
				shortswordModleMeshs=zhanshiObj.shortswordModleMeshs;
				dunModleMeshs=zhanshiObj.dunModleMeshs;
				LongswordModleMeshs=zhanshiObj.LongswordModleMeshs;
				
				e1=Effectdajian;
				e2=Effectdun;
				e3=Effectdajian;
				BreastplateTexture=zhanshiObj.BreastplateTexture;
				helmetModleMeshs=zhanshiObj.helmetModleMeshs;
				shoudleModleMeshsR=zhanshiObj.shoudleModleMeshsR;
				shoudleModleMeshsL=zhanshiObj.shoudleModleMeshsL;
				wristModleMeshsR=zhanshiObj.wristModleMeshsR;
				wristModleMeshsL=zhanshiObj.wristModleMeshsL;
				LegModelMeshsR=zhanshiObj.LegModelMeshsR;
				LegModelMeshsL=zhanshiObj.LegModelMeshsL;
				RearModelMeshs=zhanshiObj.RearModelMeshs;
				
				

			}else if(inv.professionType==ProfessionType.Robber){
				
				shortswordModleMeshs=gongshouObj.shortswordModleMeshs;
				dunModleMeshs=gongshouObj.dunModleMeshs;
				LongswordModleMeshs=gongshouObj.LongswordModleMeshs;
				
				e1=EffectShuangDao;
				e2=EffectShuangDao;
				e3=Effectgong;
				BreastplateTexture=gongshouObj.BreastplateTexture;
				helmetModleMeshs=gongshouObj.helmetModleMeshs;
				shoudleModleMeshsR=gongshouObj.shoudleModleMeshsR;
				shoudleModleMeshsL=gongshouObj.shoudleModleMeshsL;
				wristModleMeshsR=gongshouObj.wristModleMeshsR;
				wristModleMeshsL=gongshouObj.wristModleMeshsL;
				LegModelMeshsR=gongshouObj.LegModelMeshsR;
				LegModelMeshsL=gongshouObj.LegModelMeshsL;
				RearModelMeshs=gongshouObj.RearModelMeshs;
				
			
			}else if(inv.professionType==ProfessionType.Master){
				shortswordModleMeshs=fashiObj.shortswordModleMeshs;
				dunModleMeshs=null;
				LongswordModleMeshs=fashiObj.LongswordModleMeshs;
				
				e1=Effectfazhang;
				e2=Effectfazhang;
				e3=Effectfazhang;
				BreastplateTexture=fashiObj.BreastplateTexture;
				helmetModleMeshs=fashiObj.helmetModleMeshs;
				shoudleModleMeshsR=fashiObj.shoudleModleMeshsR;
				shoudleModleMeshsL=fashiObj.shoudleModleMeshsL;
				wristModleMeshsR=fashiObj.wristModleMeshsR;
				wristModleMeshsL=fashiObj.wristModleMeshsL;
				LegModelMeshsR=fashiObj.LegModelMeshsR;
				LegModelMeshsL=fashiObj.LegModelMeshsL;
				RearModelMeshs=fashiObj.RearModelMeshs;
			}
			
			if(inv.slotType==SlotType.Helmet){
				ModleMeshs1=helmetModleMeshs;//头盔
				ModleMeshs2=null;
				ModleMaterials=MaterialsArmmo;
				Effects1=null;
				Effects2=null;
				gettrue=true;
			}else if(inv.slotType==SlotType.Breastplate){
				// The texture index is the level band plus quality/3: level 30, quality 3 and 10
				// textures give 3 + 1 = 4, capped at the last texture.
				BreastTexture=BreastplateTexture;//护胸甲
				itemleveltemp=inv.itemLevel;
				itemidtemp=(int)((itemleveltemp/10*(BreastTexture.Length)*0.1f)+inv.itemQuality/3);
				itemidtemp=Mathf.Clamp( itemidtemp,0,BreastTexture.Length-1);
				MainBodyTexture = BreastTexture[itemidtemp];
				gettrue=false;
				Effects1=null;
				Effects2=null;				
			}else if(inv.slotType==SlotType.Spaulders){
				ModleMeshs1=shoudleModleMeshsL;//	护肩
				ModleMeshs2=shoudleModleMeshsR;
				ModleMaterials=MaterialsArmmo;	
				Effects1=EffectShoudleL;
				Effects2=EffectShoudleR;
				gettrue=true;
			}else if(inv.slotType==SlotType.Gauntlets){
				ModleMeshs1=wristModleMeshsL;//护腕甲
				ModleMeshs2=wristModleMeshsR;	
				ModleMaterials=MaterialsArmmo;
				Effects1=null;
				Effects2=null;
				gettrue=true;
			}else if(inv.slotType==SlotType.Leggings){
				ModleMeshs1=LegModelMeshsL;//	护腿
				ModleMeshs2=LegModelMeshsR;
				ModleMaterials=MaterialsArmmo;
				Effects1=null;
				Effects2=null;
				gettrue=true;
			}else if(inv.slotType==SlotType.Rear){
				ModleMeshs1=RearModelMeshs;//披风
				ModleMeshs2=null;
				ModleMaterials=MaterialsArmmo;
				Effects1=Effectbeijia;
				Effects2=null;
				gettrue=true;
			}else if(inv.slotType==SlotType.Ring){
				gettrue=false;
			}else if(inv.slotType==SlotType.Collar){
				gettrue=false;
			}else if(inv.slotType==SlotType.Belt){
				gettrue=false;
			}else if(inv.slotType==SlotType.Weapon1){//单手剑
				ModleMeshs1=shortswordModleMeshs;
				ModleMeshs2=dunModleMeshs;
				ModleMaterials=MaterialsWeapon;
				Effects1=e1;
				Effects2=e2;
				gettrue=true;
			}else if(inv.slotType==SlotType.Weapon2){//双手剑
				ModleMeshs1=LongswordModleMeshs;
				ModleMeshs2=null;
				ModleMaterials=MaterialsWeapon;
				Effects1=e3;
				Effects2=null;
				gettrue=true;
			}
			
			// Cleared when the build number is below 100; that suppresses the effect prefabs while
			// the models are still created.
			bool hasMode=true;
			
			if(gettrue==true){
				gettrue=false;
				backtntemp=inv.itemQuality;
				if(inv.itemQuality>5)backtntemp=inv.itemQuality-4;
				
				itemleveltemp=inv.itemLevel;
				// Model and material indices share one formula: level 30, folded quality 3 and 10
				// meshes give (int)((2+1.5)*10*0.1) = 3. The cap below sets an empty mesh array's
				// index to -1, and the Length check then skips that model.
				tentemp=(int)((itemleveltemp/12+backtntemp*0.5f)*(ModleMeshs1.Length)*0.1f);
				medltemp=(int)((itemleveltemp/12+backtntemp*0.5f)*(ModleMaterials.Length)*0.1f);
				
				if(tentemp>=(ModleMeshs1.Length))tentemp=(ModleMeshs1.Length-1);
				if(medltemp>=(ModleMaterials.Length))medltemp=(ModleMaterials.Length-1);

				// Effect prefab index: quality 9 uses 4, 5 or 6 by profession. Otherwise the build
				// number picks 0 to 3 in steps of 100 starting at 100, and 7 from 500 up; build
				// 250 gives 1.
				if(inv.itemQuality==9){
					if(inv.professionType==ProfessionType.Soldier)itemidtemp=4;
					else if(inv.professionType==ProfessionType.Robber)itemidtemp=5;
					else if(inv.professionType==ProfessionType.Master)itemidtemp=6;
				}else{
					
					int btitg=int.Parse(inv.itemBuild);
					if(btitg<100){
						hasMode=false;
					}else if(btitg<200){
						itemidtemp=0;
					}else if(btitg<300){
						itemidtemp=1;
					}else if(btitg<400){
						itemidtemp=2;
					}else if(btitg<500){
						itemidtemp=3;
					}else{
						itemidtemp=7;
					}
				}

				GameObject Equipment1 = null;
				if(ModleMeshs1.Length>0){
					// The object is named from the item ID. Its renderer starts disabled and it is
					// placed at (-1, -1000, 0) with light probes on.
					Equipment1=new GameObject("makeditem1"+ItemID.ToString());
					Equipment1.AddComponent("MeshFilter");
					Equipment1.AddComponent("MeshRenderer");
					Equipment1.GetComponent<MeshFilter>().mesh=ModleMeshs1[tentemp];
					Equipment1.AddComponent("CloneMesh");
					Equipment1.GetComponent<MeshRenderer>().enabled=false;
					Equipment1.renderer.useLightProbes=true;
					Equipment1.renderer.material=ModleMaterials[medltemp];
					GameObject EffectRear=null;

					// Characters 1 to 12 of the item ID are compared with a fixed list. A match
					// swaps in a mesh from newRearModelMeshs, together with the same-index
					// newRearParticles entry, or a mesh from newLTModelMeshs, along with the
					// matching material.
					string strItemid=inv.itemID.Substring(1,12);
					if(strItemid=="620922422232"){
						Equipment1.GetComponent<MeshFilter>().mesh=newRearModelMeshs[0];
						newModleMaterials.mainTexture=newModleTexture;
						Equipment1.renderer.material=newModleMaterials;
						EffectRear=newRearParticles[0];
					}else if(strItemid=="640913121212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newRearModelMeshs[1];
						newModleMaterials.mainTexture=newModleTexture;
						Equipment1.renderer.material=newModleMaterials;
						EffectRear=newRearParticles[1];
					}else if(strItemid=="660913422212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newRearModelMeshs[2];
						newModleMaterials.mainTexture=newModleTexture;
						Equipment1.renderer.material=newModleMaterials;
						EffectRear=newRearParticles[2];
					}else if(strItemid=="660913824212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newRearModelMeshs[3];
						newModleMaterials.mainTexture=newModleTexture;
						Equipment1.renderer.material=newModleMaterials;
						EffectRear=newRearParticles[3];
					}else if(strItemid=="660922432281"){
						Equipment1.GetComponent<MeshFilter>().mesh=newRearModelMeshs[4];
						newModleMaterials.mainTexture=newModleTexture;
						Equipment1.renderer.material=newModleMaterials;
						EffectRear=newRearParticles[4];
					}else if(strItemid=="660913822212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newRearModelMeshs[5];
						newModleMaterials.mainTexture=newModleTexture;
						Equipment1.renderer.material=newModleMaterials;
						EffectRear=newRearParticles[5];
					}else if(strItemid=="660931826272"){
						Equipment1.GetComponent<MeshFilter>().mesh=newRearModelMeshs[6];
						newModleMaterials.mainTexture=newModleTexture;
						Equipment1.renderer.material=newModleMaterials;
						EffectRear=newRearParticles[6];
					}else if(strItemid=="660931325222"){
						Equipment1.GetComponent<MeshFilter>().mesh=newRearModelMeshs[7];
						newModleMaterials.mainTexture=newModleTexture;
						Equipment1.renderer.material=newModleMaterials;
						EffectRear=newRearParticles[7];
					}else if(strItemid=="660922824212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newRearModelMeshs[8];
						newModleMaterials.mainTexture=newModleTexture;
						Equipment1.renderer.material=newModleMaterials;
						EffectRear=newRearParticles[8];
					}else if(strItemid=="660822827262"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[0];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="660813122282"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[0];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="360813822212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[1];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="360831826272"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[1];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="360813824212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[2];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="360822432281"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[2];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="460813824212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[3];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="460822432281"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[3];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="560813824212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[4];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="560822432281"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[4];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="360831325222"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[5];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="360822824212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[5];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="160831325222"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[6];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="160822824212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[6];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="560822824212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[7];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="560831325222"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[7];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="460831325222"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[8];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="460822824212"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[8];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="660822124282"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[9];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}else if(strItemid=="660831325222"){
						Equipment1.GetComponent<MeshFilter>().mesh=newLTModelMeshs[9];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment1.renderer.material=newLTModleMaterials;
					}
					Equipment1.transform.position=new Vector3(-1,-1000,0);
					// From here on the object carries the mesh name instead of its makeditem name.
					Equipment1.name=ModleMeshs1[tentemp].name;
					// A rear particle taken from the fixed list is parented at the model's origin
					// and handed to CloneMesh as effectRear.
					if(EffectRear!=null){
						var temp3 = (GameObject)GameObject.Instantiate(EffectRear);//建立物体
						temp3.transform.parent=Equipment1.transform;
						temp3.transform.localPosition=Vector3.zero;
						if(Equipment1.GetComponent("CloneMesh")){							
						((CloneMesh)Equipment1.GetComponent(typeof(CloneMesh))).effectRear=temp3;
						}
					}
					// If the first model's mesh name starts with 'futo', the effect set switches
					// to Effectfutou; the name needs at least four characters for this check.
					if(ModleMeshs1[tentemp].name.Substring(0,4)=="futo"){
						Effects1=Effectfutou;
					}
				}
				GameObject Equipment2 =null;
				// Second model, built when ModleMeshs2 is non-empty. It reuses tentemp and
				// medltemp computed from the first arrays, so ModleMeshs2 needs an entry at that
				// index; it is placed at (1, -1000, 0).
				if(ModleMeshs2!=null && ModleMeshs2.Length>0){
					Equipment2=new GameObject("makeditem2"+ItemID.ToString());
					Equipment2.AddComponent("MeshFilter");
					Equipment2.AddComponent("MeshRenderer");
					Equipment2.GetComponent<MeshFilter>().mesh=ModleMeshs2[tentemp];
					Equipment2.AddComponent("CloneMesh");
					Equipment2.GetComponent<MeshRenderer>().enabled=false;
					Equipment2.renderer.useLightProbes=true;
					Equipment2.renderer.material=ModleMaterials[medltemp];

					// Same fixed-list override as the first model, drawing on newLTModelMeshs
					// entries 10 to 16.
					string strItemid=inv.itemID.Substring(1,12);
					if(strItemid=="360813822212"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[10];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="360831826272"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[10];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="360813824212"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[11];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="360822432281"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[11];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="460813824212"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[12];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="460822432281"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[12];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="560813824212"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[13];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="560822432281"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[13];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="360831325222"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[14];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="360822824212"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[14];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="560822824212"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[15];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="560831325222"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[15];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="460831325222"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[16];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}else if(strItemid=="460822824212"){
						Equipment2.GetComponent<MeshFilter>().mesh=newLTModelMeshs[16];
						newModleMaterials.mainTexture=newLTModleTexture;
						Equipment2.renderer.material=newLTModleMaterials;
					}
					Equipment2.transform.position=new Vector3(1,-1000,0);
					Equipment2.name=ModleMeshs2[tentemp].name;
				}

				// Effect prefabs are instantiated at the model's position and rotation, parented
				// to it and registered as CloneMesh.effect; a null entry at itemidtemp skips that
				// side.
				if(hasMode){
				if(Effects1!=null && Effects1[itemidtemp]!=null){
					var tem1 = Instantiate (Effects1[itemidtemp],new Vector3(-1,-1000,0),Quaternion.identity) as GameObject;//建立物体
					tem1.transform.position=Equipment1.transform.position;
					tem1.transform.rotation=Equipment1.transform.rotation;
					tem1.transform.parent=Equipment1.transform;
					if(Equipment1.GetComponent("CloneMesh"))
						((CloneMesh)Equipment1.GetComponent(typeof(CloneMesh))).effect=tem1;
				}
				if(Effects2!=null && Effects2[itemidtemp]!=null && Equipment2!=null){
					var tem2 = Instantiate (Effects2[itemidtemp],new Vector3(1,-1000,0),Quaternion.identity) as GameObject;//建立物体
					tem2.transform.position=Equipment2.transform.position;
					tem2.transform.rotation=Equipment2.transform.rotation;
					tem2.transform.parent=Equipment2.transform;
					if(Equipment2.GetComponent("CloneMesh"))
						((CloneMesh)Equipment2.GetComponent(typeof(CloneMesh))).effect=tem2;
				}
				}

				// Both models are stored on the item and deactivated together with their children;
				// Equipment1 is null when ModleMeshs1 is empty, and Equipment2 when there is no
				// second mesh set.
				inv.itemmodle1=Equipment1;
				inv.itemmodle2=Equipment2;
				if(Equipment1)Equipment1.SetActiveRecursively(false);
				if(Equipment2)Equipment2.SetActiveRecursively(false);
			}	
			// A second fixed ID list can override the body texture with newLTBreastplateTexture
			// entries 0 to 2.
			string strItemid2=inv.itemID.Substring(1,12);
			if(strItemid2=="260813822212"){
				MainBodyTexture = newLTBreastplateTexture[0];
			}else if(strItemid2=="260831826272"){
				MainBodyTexture = newLTBreastplateTexture[0];
			}else if(strItemid2=="260813824212"){
				MainBodyTexture = newLTBreastplateTexture[1];
			}else if(strItemid2=="260822432281"){
				MainBodyTexture = newLTBreastplateTexture[1];
			}else if(strItemid2=="260831325222"){
				MainBodyTexture = newLTBreastplateTexture[2];
			}else if(strItemid2=="260822824212"){
				MainBodyTexture = newLTBreastplateTexture[2];
			}
			if(MainBodyTexture) inv.itemtexture=MainBodyTexture;
			return inv;
		}
	public virtual InventoryItem MasterInv(string ItemID,InventoryItem inv) {
		return inv;
		}
	public virtual InventoryItem RobberInv(string ItemID,InventoryItem inv) {
		return inv;
		}
	/// <summary>
	/// Decodes family 7 IDs; the parameter is the full ID string. Digits 2-3 are the level, 4 the
	/// quality and 5 the stat digit. Digit 1 picks Digest (0), Soul (1) or Ride (2), and any other
	/// digit leaves only these base fields set.
	/// </summary>
	public virtual InventoryItem GetSoulInfo(string useID,InventoryItem inv) {
			string itemID=useID;
			inv=new InventoryItem();
			inv.itemID=itemID;
			inv.itemLevel=int.Parse(itemID.Substring(2,2));
			inv.itemQuality=int.Parse(itemID.Substring(4,1));
			inv.itemProAbt=int.Parse(itemID.Substring(5,1));
			if(itemID.Substring(1,1)=="0"){
				inv.slotType=SlotType.Digest;
				// The Digest text lookup uses the first 6 characters plus '0000'. GetPetIDAsStr
				// compares only the first two characters and character 5, so every ID sharing
				// those gets the same row.
				inv.atlasStr="Soul70"+inv.itemProAbt;
				inv.itemName=GetPetIDAsStr("ItemID",itemID.Substring(0,6)+"0000","Name");
				inv.ItemInfo=GetPetIDAsStr("ItemID",itemID.Substring(0,6)+"0000","ItemInfo");
			}
			if(itemID.Substring(1,1)=="1"){
				inv.slotType=SlotType.Soul;
				inv.atlasStr="Soulpet"+inv.itemProAbt;
				// Souls add experience from digits 6-7 and skill level from 8-9, and look up text
				// by the first 10 characters with the same partial match.
				inv.SoulExp=int.Parse(useID.Substring(6,2));
				inv.SkillLevel=int.Parse(useID.Substring(8,2));
				inv.itemName=GetPetIDAsStr("ItemID",itemID.Substring(0,10),"Name");
				inv.ItemInfo=GetPetIDAsStr("ItemID",itemID.Substring(0,10),"ItemInfo");
			}
			if(itemID.Substring(1,1)=="2"){
				inv.slotType=SlotType.Ride;
				// The ride icon is 'Ride_UI' plus the level digits; its text needs an exact
				// 10-character match in the pet table.
				inv.atlasStr="Ride_UI"+itemID.Substring(2,2);
				inv.itemName=GetRideIDAsStr("ItemID",itemID.Substring(0,10),"Name");
				inv.ItemInfo=GetRideIDAsStr("ItemID",itemID.Substring(0,10),"ItemInfo");
			}
			return inv;
			}
	/// <summary>
	/// Builds a recipe item. A 'J' ID names a blueprint row by its id, and that row's BlueprintID
	/// is used from then on; any other ID is used as given. Characters 1 to 15 describe the crafted
	/// gear with GetItem's layout, and characters 16 to 39 hold four material IDs with counts, so
	/// the full ID needs at least 40 characters.
	/// </summary>
	public virtual InventoryItem GetFormulaInfo(string useID,InventoryItem inv) {
			string itemID;
			yuan.YuanMemoryDB.YuanRow Formular = null;
			bool isPeiFang=false;

			if(useID.Substring(0,1)=="J"){
				// For 'J' IDs only the text before the first comma is kept; 'J12,5' becomes 'J12',
				// and the row with id '12' is looked up.
				useID=useID.Split(DStr.ToCharArray())[0];
				isPeiFang=true;
				Formular=null;
				Formular=GetPeiFangAsID(useID.Substring(1,useID.Length-1));
				useID=Formular["BlueprintID"].YuanColumnText;
				// itemID drops the leading family character here; the full ID is put back near the
				// end.
				itemID=useID.Substring(1,15);
			}else itemID=useID.Substring(1,15);
			inv=new InventoryItem();
			inv.weaponTypeStr=WeaponTypeStr;
			inv.professionTypeStr=ProfessionTypeStr;
			inv.holeItems=new string[3];
			inv.itemID=itemID;
			inv.slotType=SlotType.Formula;
 			
			// The slot rule matches GetItem's; a first digit above 6 leaves buildItemSlotType at
			// the enum's zero value.
			int tyy=int.Parse(itemID.Substring(0,1));
			SlotType slottTemp=new SlotType();
			if(tyy<=3)
				slottTemp=(SlotType)(int.Parse(itemID.Substring(1,1))+9);
			else if(tyy<=6)
				slottTemp=(SlotType)int.Parse(itemID.Substring(1,1));
			inv.buildItemSlotType=slottTemp;
			if(tyy==1 || tyy==4){
				inv.professionType=ProfessionType.Soldier;
			} else if(tyy==2 || tyy==5){
				inv.professionType=ProfessionType.Robber;
			} else if(tyy==3 || tyy==6){
				inv.professionType=ProfessionType.Master;
			}
			int pinzhilevel=0;
			inv.itemLevel=int.Parse(itemID.Substring(2,2));
			inv.itemQuality=int.Parse(itemID.Substring(4,1));
			inv.itemEndurance=int.Parse(itemID.Substring(5,1));
			inv.itemProAbt=int.Parse(itemID.Substring(6,1));
			inv.itemAbt1=itemID.Substring(7,2);
			inv.itemAbt2=itemID.Substring(9,2);
			inv.itemAbt3=itemID.Substring(11,2);
			// Recipes carry build '000', so getAtb's build share is zero and only the stat share
			// counts.
			inv.itemBuild="000";
			
			
			pinzhilevel=getQuality(inv.itemQuality,inv.itemLevel);
			inv.ItemPinZhiLevel = pinzhilevel;
			// Level 30 with pinzhilevel 222 needs 30*10 + 222*10 = 2520 points.
			inv.needPVEPoint = inv.itemLevel*10 +pinzhilevel*10;
			if(slottTemp==SlotType.Weapon1 || slottTemp==SlotType.Weapon2){
				if(slottTemp==SlotType.Weapon1&&inv.professionType==ProfessionType.Soldier){
					inv.ATatk=((int)(0.56f*pinzhilevel+40));
					inv.ATarmor=(int)((0.6f*pinzhilevel+40)*1.2f);
				}else 
					inv.ATatk=((int)(0.68f*pinzhilevel+56));
				
			}
			else {
				if(inv.professionType==ProfessionType.Master){
					inv.ATarmor=((int)((0.4f*pinzhilevel+12)*itemXiuZheng[(int)slottTemp-1]));
				}
				else if(inv.professionType==ProfessionType.Robber)
					inv.ATarmor=(int)(((0.6f*pinzhilevel+26))*itemXiuZheng[(int)slottTemp-1]);
				else if(inv.professionType==ProfessionType.Soldier)
					inv.ATarmor=(int)(((0.8f*pinzhilevel+40))*itemXiuZheng[(int)slottTemp-1]);
			}
						// 耐久力，有效力，有知力，力量，敏捷，智力，召唤战气
			
			
			int tenMUL = 0;		
			tenMUL=GetInvFenMuAsQuality(inv);
			// Endurance multiplies by 1.5 after the integer division: 222*4/15 = 59, then
			// (int)88.5 = 88 with multiplier 1.
			inv.ATnaili=((int)((pinzhilevel*inv.itemEndurance)/tenMUL*1.5f*itemXiuZheng[(int)slottTemp-1]));
			
			if(inv.professionType==ProfessionType.Soldier){
				inv.ATliliang=((int)((pinzhilevel*inv.itemProAbt)/tenMUL*itemXiuZheng[(int)slottTemp-1]));
				inv.ATliliang=Mathf.Clamp(inv.ATliliang, 1,999999);
			}else if(inv.professionType==ProfessionType.Robber){
				inv.ATminjie=((int)((pinzhilevel*inv.itemProAbt)/tenMUL*itemXiuZheng[(int)slottTemp-1]));
				inv.ATminjie=Mathf.Clamp(inv.ATminjie, 1,999999);
			}else if(inv.professionType==ProfessionType.Master){
				inv.ATzhili=((int)((pinzhilevel*inv.itemProAbt)/tenMUL*itemXiuZheng[(int)slottTemp-1]));
				inv.ATzhili=Mathf.Clamp(inv.ATzhili, 1,999999);
			}
			
			inv=getAtb(inv.itemAbt1,pinzhilevel,slottTemp,inv.professionType,inv,1,tenMUL);
			inv=getAtb(inv.itemAbt2,pinzhilevel,slottTemp,inv.professionType,inv,2,tenMUL);
			inv=getAtb(inv.itemAbt3,pinzhilevel,slottTemp,inv.professionType,inv,3,tenMUL);
			 
			// The score sums pinzhilevel, the three attribute values and the primary stats; getAtb
			// always creates ATabt1..3 for indexes 1 to 3, so all three exist here.
			inv.ATzongfen=pinzhilevel+inv.ATabt1.iValue+inv.ATabt2.iValue+inv.ATabt3.iValue+inv.ATnaili
				+inv.ATliliang+inv.ATminjie+inv.ATzhili;
			// Scroll icon by level: up to 25 is Reel_1, 26 to 45 is Reel_2, and anything higher is
			// Reel_3.
			if(inv.itemLevel<=25)inv.atlasStr="Reel_"+1;
			else if(inv.itemLevel<=45)inv.atlasStr="Reel_"+2;
			else inv.atlasStr="Reel_"+3;
			
			
			if(inv.professionType==ProfessionType.Soldier){
				inv.itemName=AllManage.AllMge.Loc.Get(FormulaTypeStrZhanShi[inv.itemQuality]);
			}
			else if(inv.professionType==ProfessionType.Master||inv.professionType==ProfessionType.Master){
				inv.itemName=AllManage.AllMge.Loc.Get(FormulaTypeStrFaShi[inv.itemQuality]);
			}
			else if(inv.professionType==ProfessionType.Robber){
				inv.itemName=AllManage.AllMge.Loc.Get(FormulaTypeStrYouXia[inv.itemQuality]);
			}
			

			// Offsets below index into the full ID, so the material fields start at 16.
			inv.itemID=useID;

			int needvalue=0;
			string needstr=string.Empty;
			inv.formulaItemNeed1=new FormulaItemNeed();
			// Each material is a 4-character ID followed by a 2-digit count. The count is scaled
			// by the slot multiplier, clamped to 1..20 and written back as two digits: '07' at
			// multiplier 1 stays '07', '00' becomes '01', and '15' at 1.5 becomes '20'.
			inv.formulaItemNeed1.consumablesID=useID.Substring(16,4);
			needvalue=(int)Mathf.Clamp(int.Parse(useID.Substring(20,2))*itemXiuZheng[(int)slottTemp-1],1,20);

			if(needvalue<10)needstr="0"+needvalue;else needstr=needvalue.ToString();
			inv.formulaItemNeed1.consumablesNum=needstr;
			
			inv.formulaItemNeed2=new FormulaItemNeed();
			inv.formulaItemNeed2.consumablesID=useID.Substring(22,4);
			needvalue=(int)Mathf.Clamp(int.Parse(useID.Substring(26,2))*itemXiuZheng[(int)slottTemp-1],1,20);

			if(needvalue<10)needstr="0"+needvalue;else needstr=needvalue.ToString();
			inv.formulaItemNeed2.consumablesNum=needstr;
			
			inv.formulaItemNeed3=new FormulaItemNeed();
			inv.formulaItemNeed3.consumablesID=useID.Substring(28,4);
			needvalue=(int)Mathf.Clamp(int.Parse(useID.Substring(32,2))*itemXiuZheng[(int)slottTemp-1],1,20);
			if(needvalue<10)needstr="0"+needvalue;else needstr=needvalue.ToString();
			inv.formulaItemNeed3.consumablesNum=needstr;
			
			inv.formulaItemNeed4=new FormulaItemNeed();
			inv.formulaItemNeed4.consumablesID=useID.Substring(34,4);
			needvalue=(int)Mathf.Clamp(int.Parse(useID.Substring(38,2))*itemXiuZheng[(int)slottTemp-1],1,20);
			if(needvalue<10)needstr="0"+needvalue;else needstr=needvalue.ToString();
			inv.formulaItemNeed4.consumablesNum=needstr;
			// The name set above is replaced by the blueprint's own name for 'J' IDs, or by the
			// 9-character blueprint match otherwise.
			if(isPeiFang)inv.itemName=Formular["BlueprintName"].YuanColumnText;
			else inv.itemName=GetPeiFangNameAsID(useID);
			yuan.YuanMemoryDB.YuanRow hero=null;
			// HeroStone comes from the first blueprint whose BlueprintID shares the first 8
			// characters; an empty cell leaves needHeroBadge unchanged.
			hero=GetPeiFangAsBlueprintID(useID);
			if(hero!=null&& hero["HeroStone"].YuanColumnText!=string.Empty)inv.needHeroBadge=int.Parse(hero["HeroStone"].YuanColumnText);
			

			inv.ATatk=Mathf.Clamp(inv.ATatk,1,999999);	
			inv.ATarmor=Mathf.Clamp(inv.ATarmor,1,999999);	
			inv.ATnaili=Mathf.Clamp(inv.ATnaili,1,999999);
			if(inv.ATabt1!=null)inv.ATabt1.iValue=Mathf.Clamp(inv.ATabt1.iValue,1,999999);
			if(inv.ATabt2!=null)inv.ATabt2.iValue=Mathf.Clamp(inv.ATabt2.iValue,1,999999);
			if(inv.ATabt3!=null)inv.ATabt3.iValue=Mathf.Clamp(inv.ATabt3.iValue,1,999999);
			
			return inv;
			}
	/// <summary>
	/// Linear scan of StoreItem that returns column str of the first row whose selectStr cell
	/// equals selectID, or an empty string when no row matches.
	/// </summary>
	public virtual string GetItemIDAsStr(string selectStr,string selectID,string str) {
			foreach(yuan.YuanMemoryDB.YuanRow row in StoreItem.Rows){
				if(row[selectStr].YuanColumnText==selectID)return row[str].YuanColumnText;
			}
			return string.Empty;
		}
	/// <summary>
	/// Same scan and result as GetItemIDAsStr.
	/// </summary>
	public virtual string GetPacksLevelAsStr(string selectStr,string selectID,string str) {
		foreach (yuan.YuanMemoryDB.YuanRow row in StoreItem.Rows)
		{
			if (row[selectStr].YuanColumnText == selectID)
				return row[str].YuanColumnText;
		}
		return string.Empty;
	}
	/// <summary>
	/// A row matches on its first two characters and character 5 only, so both the cell and
	/// selectID need at least 6 characters; the first matching row wins.
	/// </summary>
	public virtual string GetPetIDAsStr(string selectStr, string selectID, string str)
	{
		foreach (yuan.YuanMemoryDB.YuanRow row in PlayerPet.Rows)
		{
			if (row[selectStr].YuanColumnText.Substring(0,2) == selectID.Substring(0,2)&& row[selectStr].YuanColumnText.Substring(5, 1) == selectID.Substring(5, 1))
				return row[str].YuanColumnText;
		}
		return string.Empty;
	}
	/// <summary>
	/// Needs an exact cell match in the pet table; the first matching row wins.
	/// </summary>
	public virtual string GetRideIDAsStr(string selectStr, string selectID, string str)
	{
		foreach (yuan.YuanMemoryDB.YuanRow row in PlayerPet.Rows)
		{
			if (row[selectStr].YuanColumnText == selectID)
				return row[str].YuanColumnText;
		}
		return string.Empty;
	}
	/// <summary>
	/// Returns bd parsed as an int, or the fallback it on any parse failure, including an empty
	/// string.
	/// </summary>
	public virtual int GetBDInfoInt(string bd,int it) {
			try{
				int mi=0;
				mi=int.Parse(bd);
				return mi;
			}catch( System.Exception){
				return it;
			}
	}
	/// <summary>
	/// Full descriptive decode used by the UI helpers. For gear it matches GetItem's stats, then
	/// adds prices, recipe and consumable table lookups, and creates no models. Any exception while
	/// decoding, such as from a short or non-numeric ID, makes it return null instead of throwing.
	/// </summary>
	public virtual InventoryItem GetItemInfo(string ItemID, InventoryItem inv) {
			try{
				
			if(ItemID.Substring(0,1)=="x")ItemID=int.Parse(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText)+ItemID.Substring(1,ItemID.Length-1);
			else if(ItemID.Substring(0,1)=="y")ItemID=(int.Parse(InventoryControl.yt.Rows[0]["ProID"].YuanColumnText)+3)+ItemID.Substring(1,ItemID.Length-1);
			// Dashes are removed before parsing, so '1-2...' decodes the same as '12...'.
			ItemID=ItemID.Replace("-",string.Empty);
			bool isconsumables=false;
			inv=new InventoryItem();
			inv.weaponTypeStr=WeaponTypeStr;
			inv.professionTypeStr=ProfessionTypeStr;
			inv.holeItems=new string[3];
			inv.itemID=ItemID;
 			// 'J' IDs and family 9 both go to GetFormulaInfo, and family 7 goes to GetSoulInfo.
 			if(ItemID.Substring(0,1)!="J")useID=int.Parse(ItemID.Substring(0,1));
			else{
				//形成物品表
				inv=GetFormulaInfo(ItemID,inv);
				return inv;
			}
			if(useID<=3)inv.slotType=(SlotType)(int.Parse(ItemID.Substring(1,1))+9);
			else if(useID<=6)
				inv.slotType=(SlotType)int.Parse(ItemID.Substring(1,1));
			else {
				
				if(useID==9){
					//形成物品表
					inv=GetFormulaInfo(ItemID,inv);
					return inv;
				}
				
				if(useID==7){
					//萌兽物品表
					inv=GetSoulInfo(ItemID,inv);
					return inv;
				}
				
				isconsumables=true;
			}
			int professiontype=1;
			if(isconsumables){
				// A bare 4-character consumable ID gets ',01' appended, so it reads a quantity of
				// 01 at characters 5-6.
				if(ItemID.Length==4){
					ItemID=ItemID+",01";
					
					inv.itemID=ItemID;
				}
				inv.slotType=SlotType.Consumables;
				string asd=GetItemIDAsStr("ItemID",ItemID.Substring(0,4),"ItemLevel");
				
				string BaseCash=null;
				string BaseBlood=null;
				BaseCash=GetItemIDAsStr("ItemID",ItemID.Substring(0,4),"ItemCash");
				BaseBlood=GetItemIDAsStr("ItemID",ItemID.Substring(0,4),"ItemBlood");
				// The store's ItemLevel is appended as a third field when the ID has none;
				// '8123,01' becomes '8123,01,3', and character 8 then reads as quality 3.
				if(inv.itemID.Length<8 && asd!=string.Empty)inv.itemID=inv.itemID+","+asd;
				
				if(inv.itemID.Length>8)inv.itemQuality=int.Parse(inv.itemID.Substring(8,1));
				inv.consumablesType=(ConsumablesType)int.Parse(ItemID.Substring(1,1));
				inv.consumablesValue=ItemID.Substring(2,2);
				inv.consumablesNum=int.Parse(ItemID.Substring(5,2));
				inv.itemName=GetItemIDAsStr("ItemID",ItemID.Substring(0,4),"Name");
				inv.itemLevel=GetBDInfoInt(GetItemIDAsStr("ItemID",ItemID.Substring(0,4),"LevelID"),0);
				// Gold is level*100*quantity*ItemLevel*ItemCash, capped at 20000: level 2,
				// quantity 1, ItemLevel 3 and cash 5 give 3000, and IDs starting '82' pay half,
				// 1500. An empty ItemLevel or ItemCash makes int.Parse throw, and the call returns
				// null.
				inv.costGold=ToInt.IntToStr(Mathf.Clamp(inv.itemLevel*100*inv.consumablesNum*int.Parse(asd)*int.Parse(BaseCash),0,20000));
				if(inv.itemID.Substring(0,2)=="82")inv.costGold=ToInt.IntToStr(ToInt.StrToInt(inv.costGold)/2);
				if(GetItemIDAsStr("ItemID",ItemID.Substring(0,4),"LevelNum")!=string.Empty)
					inv.LevelNum=int.Parse(GetItemIDAsStr("ItemID",ItemID.Substring(0,4),"LevelNum"));
				
				
				
				// Blood cost is the quantity times ItemBlood, unless the table holds '0'.
				if(BaseBlood!="0")inv.costBlood=ToInt.IntToStr(inv.consumablesNum*int.Parse(BaseBlood));
				inv.ItemInfo = GetItemIDAsStr("ItemID", ItemID.Substring(0, 4), "ItemInfo");
				if(inv.consumablesType==ConsumablesType.Gem){
					inv.atlasStr="UIP_Gem_"+ItemID.Substring(2,2);
				}else if(inv.consumablesType==ConsumablesType.Fish){
					inv.atlasStr="Yu"+ItemID.Substring(2,2);
				}else if(inv.consumablesType==ConsumablesType.Cooking){
					inv.atlasStr="PengRen_"+ItemID.Substring(2,2);
				}else if(inv.consumablesType==ConsumablesType.Ore){
					inv.atlasStr="KuangShi"+ItemID.Substring(2,2);
				}else if(inv.consumablesType==ConsumablesType.Stone){
					inv.atlasStr="ShiTou_"+ItemID.Substring(2,2);
				}else if(inv.consumablesType==ConsumablesType.Material1){
					inv.atlasStr="6"+ItemID.Substring(2,2);
				}else if(inv.consumablesType==ConsumablesType.Material2){
					inv.atlasStr=ItemID.Substring(1,3);
				}else if(inv.consumablesType==ConsumablesType.Material3){
					inv.atlasStr=ItemID.Substring(0,3);
				}else if(inv.consumablesType==ConsumablesType.Key){
					// Key-type consumables become Packs. Character 2 picks a 'box-' or 'key-'
					// icon, and any ID starting '890', or '89' with character 2 at 4 or more, uses
					// '890' instead.
					inv.slotType=SlotType.Packs;
					string mkmk=inv.itemID.Substring(2,1);
					if(mkmk=="0"){
						inv.atlasStr="box-"+ItemID.Substring(0,4);
					}else if(mkmk=="1"){
						inv.atlasStr="box-"+ItemID.Substring(0,4);
					}else if(mkmk=="2"){
						inv.atlasStr="key-"+ItemID.Substring(0,4);
					}else if(mkmk=="3"){
						inv.atlasStr="box-891"+ItemID.Substring(3,1);
					}
					if(inv.itemID.Substring(0,3)=="890" || inv.itemID.Substring(0,2)=="89" && int.Parse(inv.itemID.Substring(2,1))>=4)inv.atlasStr="890";
				}
			}	
			else{		
				inv.ItemInfo = string.Empty;
				if(useID==1 || useID==4){
					// 战士
					inv.professionType=ProfessionType.Soldier;
					inv.WeaponPlus=0;
					professiontype=1;

				} else if(useID==2 || useID==5){
					//猎人
					inv.professionType=ProfessionType.Robber;
					inv.WeaponPlus=2;
					professiontype=2;
				} else if(useID==3 || useID==6){
					// 法师
					inv.professionType=ProfessionType.Master;
					inv.WeaponPlus=4;
					professiontype=3;

				}
				inv.itemLevel=int.Parse(ItemID.Substring(2,2));
				inv.itemQuality=int.Parse(ItemID.Substring(4,1));
				
				// 图集
				int itemqq=0;
				if(inv.itemQuality>5)itemqq=inv.itemQuality-4;
				else itemqq=inv.itemQuality;
				inv.atlasStr=GetIconNum(inv.professionType,inv.slotType,inv.itemLevel,itemqq);
				
				// Quality 0 returns early with a fixed name string and prices computed as if
				// quality 3. For level 30, getQuality gives 222, so gold is (int)(200 + 30*222*0.5
				// + 1) = 3531 at multiplier 1 and blood is (int)(30*222*0.02) = 133.
				if(inv.itemQuality==0){
					inv.itemName="未知装备";
					if(inv.slotType==SlotType.Weapon2){
						inv.slotType=SlotType.Weapon1;
						inv.WeaponType=PlayerWeaponType.weapon2;
					}else if(inv.slotType==SlotType.Weapon1){
						inv.WeaponType=PlayerWeaponType.weapon1;
					}
					
					inv.costGold=ToInt.IntToStr((int)Mathf.Clamp((200+inv.itemLevel*getQuality(3,inv.itemLevel)*0.5f+itemXiuZheng[(int)inv.slotType-1]),0,20000));
					inv.costBlood=ToInt.IntToStr((int)Mathf.Clamp(inv.itemLevel*getQuality(3,inv.itemLevel)*0.02f,1,9999999));
					return inv;
					
				}
				inv.itemEndurance=int.Parse(ItemID.Substring(5,1));
				inv.itemProAbt=int.Parse(ItemID.Substring(6,1));
				inv.itemAbt1=ItemID.Substring(7,2);
				inv.itemAbt2=ItemID.Substring(9,2);
				inv.itemAbt3=ItemID.Substring(11,2);
				inv.itemBuild=ItemID.Substring(15,3);
				inv.itemHole=int.Parse(ItemID.Substring(18,1));
				inv.itemHole1=ItemID.Substring(19,2);
				inv.itemHole2=ItemID.Substring(21,2);
				inv.itemHole3=ItemID.Substring(23,2);
				inv.holeAttr1=GetHoleAttr(inv.holeAttr1,inv.itemHole1);
				inv.holeAttr2=GetHoleAttr(inv.holeAttr2,inv.itemHole2);
				inv.holeAttr3=GetHoleAttr(inv.holeAttr3,inv.itemHole3);
				// 攻防属性
				int pinzhilevel=0; 
				
				pinzhilevel=getQuality(inv.itemQuality,inv.itemLevel);
				inv.ItemPinZhiLevel = pinzhilevel;
				if(inv.slotType==SlotType.Weapon1 || inv.slotType==SlotType.Weapon2){
					if(inv.slotType==SlotType.Weapon1&&inv.professionType==ProfessionType.Soldier){
						inv.ATatk=((int)(0.56f*pinzhilevel+40));
						inv.ATarmor=(int)((0.6f*pinzhilevel+40)*1.2f);
					}
					else 
						inv.ATatk=((int)(0.68f*pinzhilevel+56));
					
				}
				else {
					if(inv.professionType==ProfessionType.Master){
						inv.ATarmor=((int)((0.4f*pinzhilevel+12)*itemXiuZheng[(int)inv.slotType-1]));
					}
					else if(inv.professionType==ProfessionType.Robber)
						inv.ATarmor=((int)(((0.6f*pinzhilevel+26))*itemXiuZheng[(int)inv.slotType-1]));
					else if(inv.professionType==ProfessionType.Soldier)
						inv.ATarmor=((int)(((0.8f*pinzhilevel+40))*itemXiuZheng[(int)inv.slotType-1]));
				}
				

				// Gold is 200 + (level*pinzhilevel + build)/2 + the slot multiplier, capped at
				// 20000: level 30, 222, build 120 and multiplier 1 give 3591.
				inv.costGold=ToInt.IntToStr((int)Mathf.Clamp((200+(inv.itemLevel*pinzhilevel+int.Parse(inv.itemBuild))*0.5f)+itemXiuZheng[(int)inv.slotType-1],0,20000));
				// Blood cost applies to every quality except 1 and 6: level 30 at 222 gives
				// (int)(30*222*0.004) = 26, and never less than 1.
				if(inv.itemQuality==2||inv.itemQuality==3||inv.itemQuality==4||inv.itemQuality==5||(inv.itemQuality==7) || (inv.itemQuality==8) || (inv.itemQuality==9))
					inv.costBlood=ToInt.IntToStr((int)Mathf.Clamp(inv.itemLevel*pinzhilevel*0.004f,1,9999999));
				
				// Rear items need level*5 + pinzhilevel*3 PVP points, e.g. 150 + 666 = 816.
				if(inv.slotType==SlotType.Rear)inv.needPVPPoint=inv.itemLevel*5 +pinzhilevel*3;
				int tenMUL = 0;		
				tenMUL=GetInvFenMuAsQuality(inv);
				// Same integer-first division as elsewhere, times 1.5 and the slot multiplier:
				// 59*1.5 = 88 at multiplier 1.
				inv.ATnaili=((int)((pinzhilevel*inv.itemEndurance)/tenMUL*1.5f*itemXiuZheng[(int)inv.slotType-1]));
				if(inv.professionType==ProfessionType.Soldier){
					inv.ATliliang=((int)((pinzhilevel*inv.itemProAbt)/tenMUL*itemXiuZheng[(int)inv.slotType-1]));
					inv.ATliliang=Mathf.Clamp(inv.ATliliang, 1,999999);
				}else if(inv.professionType==ProfessionType.Robber){
					inv.ATminjie=((int)((pinzhilevel*inv.itemProAbt)/tenMUL*itemXiuZheng[(int)inv.slotType-1]));
					inv.ATminjie=Mathf.Clamp(inv.ATminjie, 1,999999);
				}else if(inv.professionType==ProfessionType.Master){
					inv.ATzhili=((int)((pinzhilevel*inv.itemProAbt)/tenMUL*itemXiuZheng[(int)inv.slotType-1]));
					inv.ATzhili=Mathf.Clamp(inv.ATzhili, 1,999999);
				}
				
				inv=getAtb(inv.itemAbt1,pinzhilevel,inv.slotType,inv.professionType,inv,1,tenMUL);
				inv=getAtb(inv.itemAbt2,pinzhilevel,inv.slotType,inv.professionType,inv,2,tenMUL);
				inv=getAtb(inv.itemAbt3,pinzhilevel,inv.slotType,inv.professionType,inv,3,tenMUL);
				// 形成物品名三个string[] arrays分别是前语，中媒，和后词；
				int m;
				int n;
				m=(int)(inv.itemLevel/10*(midlName.Length)*0.1f);
				int c=inv.itemQuality;
				if(inv.itemQuality>5)c=inv.itemQuality-4;
				n=c+(professiontype)*5-6;
				// Qualities below 7 get a composed name. Qualities 7 to 9 take the name of the
				// blueprint whose ID begins with '9' followed by this ID's first 8 characters.
				if(inv.itemQuality<7){
					string wono=null;///武器种类
					wono=AllManage.AllMge.Loc.Get(inv.weaponTypeStr[(int)inv.slotType]);
					if(inv.slotType==SlotType.Weapon1 || inv.slotType==SlotType.Weapon2)
						wono=GetWeaponName(ItemID,inv);
					
					// Both name indices are clamped to their arrays here, so an out-of-range level
					// or quality falls back to the nearest fragment.
					m=Mathf.Clamp(m,0,midlName.Length-1);
					n=Mathf.Clamp(n,0,backName.Length-1);
					inv.itemName=AllManage.AllMge.Loc.Get(backName[n])+AllManage.AllMge.Loc.Get(midlName[m])
						+wono;
				}
				
				else inv.itemName=GetPeiFangNameAsID("9"+ItemID);
				
			}	
			if(inv.slotType==SlotType.Weapon2){
				inv.slotType=SlotType.Weapon1;
				inv.WeaponType=PlayerWeaponType.weapon2;
			}else if(inv.slotType==SlotType.Weapon1){
				inv.WeaponType=PlayerWeaponType.weapon1;
			}
			inv.ATatk=Mathf.Clamp(inv.ATatk,1,999999);	
			inv.ATarmor=Mathf.Clamp(inv.ATarmor,1,999999);	
			inv.ATnaili=Mathf.Clamp(inv.ATnaili,1,999999);
			// The score restarts at 0 and weights stats by profession. A Soldier with endurance
			// 88, strength 40, attack 164, armor 207 and other stats at 0 scores (int)(88 + 40 +
			// 328 + 41.4) = 497 before attributes.
			inv.ATzongfen=0;
			if(inv.professionType==ProfessionType.Soldier)inv.ATzongfen=(int)(inv.ATzongfen+(inv.ATnaili*1+inv.ATliliang+inv.ATminjie*0.5f+inv.ATzhili*0.2f
			                                                                           +inv.ATatk*2+inv.ATarmor*0.2f));
			else if(inv.professionType==ProfessionType.Robber)inv.ATzongfen=(int)(inv.ATzongfen+(inv.ATnaili*1+inv.ATliliang*0.5f+inv.ATminjie+
			                                                                              inv.ATatk*2+inv.ATarmor*0.2f));
			else if(inv.professionType==ProfessionType.Master)inv.ATzongfen=(int)(inv.ATzongfen+(inv.ATnaili*1+inv.ATliliang*0.2f+inv.ATminjie*0.5f+inv.ATzhili+
			                                                                               inv.ATatk*2+inv.ATarmor*0.2f));
			// Each attribute adds its GetCombatAsType weight; a Critical value of 149 adds 298.
			if(inv.ATabt1!=null){
				inv.ATabt1.iValue=Mathf.Clamp(inv.ATabt1.iValue,1,999999);
				inv.ATzongfen=(int)(inv.ATzongfen+(GetCombatAsType(inv.ATabt1.iType,inv.ATabt1.iValue)));
			}
			if(inv.ATabt2!=null){
				inv.ATabt2.iValue=Mathf.Clamp(inv.ATabt2.iValue,1,999999);
				inv.ATzongfen=(int)(inv.ATzongfen+(GetCombatAsType(inv.ATabt2.iType,inv.ATabt2.iValue)));
			}
			if(inv.ATabt3!=null){
				inv.ATabt3.iValue=Mathf.Clamp(inv.ATabt3.iValue,1,999999);
				inv.ATzongfen=(int)(inv.ATzongfen+(GetCombatAsType(inv.ATabt3.iType,inv.ATabt3.iValue)));
			}
			
			return inv;
			}catch( System.Exception){
				return null;
			}
		
		}
	/// <summary>
	/// Returns the divisor for stat shares. It is endurance plus the primary-stat digit, plus the
	/// weight digit of attribute 1 from quality 2 up, attribute 2 from quality 3 up and attribute 3
	/// from quality 4 up, with 6 to 9 folded to 2 to 5. Quality 3 with endurance 4, stat 3 and
	/// pairs '15' and '23' gives 4+3+5+3 = 15. Any other folded quality returns 0.
	/// </summary>
	public virtual int GetInvFenMuAsQuality(InventoryItem iv) {
			int tenMUL=0;
			int qq=iv.itemQuality;
			if(qq>=6)qq=qq-4;
			switch(qq){
				case 1:
					tenMUL=iv.itemEndurance+iv.itemProAbt;
					break;
				case 2:
					tenMUL=iv.itemEndurance+iv.itemProAbt+int.Parse(iv.itemAbt1.Substring(1,1));
					break;
				case 3:
					tenMUL=iv.itemEndurance+iv.itemProAbt+int.Parse(iv.itemAbt1.Substring(1,1))+int.Parse(iv.itemAbt2.Substring(1,1));
					break;
				case 4:
					tenMUL=iv.itemEndurance+iv.itemProAbt+int.Parse(iv.itemAbt1.Substring(1,1))+int.Parse(iv.itemAbt2.Substring(1,1))
						+int.Parse(iv.itemAbt3.Substring(1,1));
					break;
				case 5:
					tenMUL=iv.itemEndurance+iv.itemProAbt+int.Parse(iv.itemAbt1.Substring(1,1))+int.Parse(iv.itemAbt2.Substring(1,1))
						+int.Parse(iv.itemAbt3.Substring(1,1));
					break;
			}
			return tenMUL;
		}
	/// <summary>
	/// Takes the weapon mesh SoldierInvOther would choose and maps the first three letters of its
	/// name to a fixed display string; an unknown prefix or a missing mesh returns null.
	/// </summary>
	public virtual string GetWeaponName(string id,InventoryItem iv) {
			string wNameString=null;
			Mesh moltemplteo=null;
			moltemplteo=new Mesh();
			moltemplteo=SoldierInvOther(id,iv);
			if(moltemplteo){
				string mesnamt=moltemplteo.name.Substring(0,3);
				if(mesnamt=="daj"){
					wNameString="巨剑";
				}else if(mesnamt=="jia"){
					wNameString="剑盾";
				}else if(mesnamt=="faz"){
					wNameString="法杖";
				}else if(mesnamt=="zha"){
					wNameString="短杖";
				}else if(mesnamt=="gon"){
					wNameString="弓";
				}else if(mesnamt=="shu"){
					wNameString="双刀";
				}else if(mesnamt=="fut"){
					wNameString="长斧";
				}
			}
		
			return wNameString;
		}
	/// <summary>
	/// Picks the profession's IconNum table and the slot's name array, then indexes it with
	/// (int)((level/12 + Qnum*0.5)*length*0.1). Level 30, Qnum 3 and 10 names give 3; level 60 and
	/// Qnum 5 give 7. The index is not clamped, so each array must cover the highest level and
	/// quality used.
	/// </summary>
	public virtual string GetIconNum(ProfessionType ptype,SlotType stype,int level,int Qnum) {
			// 形成物品的图集编号
			string invnum=null;
			int intget;
			IconNum iconr=null;
			switch(ptype){
				case ProfessionType.Soldier:
					iconr=iconZhanShi;
					break;
				case ProfessionType.Robber:
					iconr=iconYouXia;
					break;
				case ProfessionType.Master:
					iconr=iconFaShi;
					break;
				default:
					break;
			}
			string[] atlasArray=null;
			switch(stype){
				case SlotType.Helmet:
					atlasArray=iconr.Helmet;
					break;
				case SlotType.Breastplate:
					atlasArray=iconr.Breastplate;
					break;
				case SlotType.Spaulders:
					atlasArray=iconr.Spaulders;
					break;
				case SlotType.Gauntlets:
					atlasArray=iconr.Gauntlets;
					break;
				case SlotType.Leggings:
					atlasArray=iconr.Leggings;
					break;
				case SlotType.Rear:
					atlasArray=iconr.Rear;
					break;
				case SlotType.Ring:
					atlasArray=iconr.Ring;
					break;
				case SlotType.Collar:
					atlasArray=iconr.Collar;
					break;
				case SlotType.Belt:
					atlasArray=iconr.Belt;
					break;
				case SlotType.Weapon1:
					atlasArray=iconr.Weapon1;
					break;
				case SlotType.Weapon2:
					atlasArray=iconr.Weapon2;
					break;
			}
			intget = (int)((level/12+Qnum*0.5f)*(atlasArray.Length)*0.1f);
			invnum=atlasArray[intget];
			return invnum;
		}
	/// <summary>
	/// str is a two-digit pair: the first digit picks the attribute kind and the second is its
	/// weight. The stat share is pin*weight/intTen in integer arithmetic, times a kind factor and
	/// the slot multiplier; kinds 8 and 9 map to a primary stat chosen by profession. The quality
	/// tier then decides whether this index keeps a value, and a share of the build number is
	/// added.
	/// </summary>
	public virtual InventoryItem getAtb(string str, int pin, SlotType type, ProfessionType pfType,InventoryItem iv, int id,int intTen) {
			int ab=int.Parse(str.Substring(0,1));
			int sma=int.Parse(str.Substring(1,1));		
			abtType iype= new abtType();
			int ivalue = new  int();
			
			int tenMUL=Mathf.Clamp(int.Parse(iv.itemID.Substring(8,1))+int.Parse(iv.itemID.Substring(10,1))+ int.Parse(iv.itemID.Substring(12,1))
				,1,9999);
			int glod=0;
			glod=(int)(int.Parse(iv.itemBuild)*sma/tenMUL);
			switch(ab){
				case 1:	// 攻击（爆击值，精准，智力穿透，力量穿透）
					// pin 222, weight 5, intTen 15 and multiplier 1 give 222*5/15 = 74.
					ivalue+=(int)(pin*sma/intTen*1*itemXiuZheng[(int)type-1]);
					iype=(abtType)ab;
					break;
				case 2:// 防御（自动战护甲，暴击免疫，法系技能伤害减免，物件护甲
					ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
					iype=(abtType)ab;
					break;
				case 3:// 气血（治疗值，恢复，吸血，最大生命值，攻击时回血
					ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
					iype=(abtType)ab;
					break;
				case 4:// 耐（耐久力，力量，物件耐久力
					// Kind 4 takes a quarter, rounded up: 74 becomes 19 before the multiplier.
					ivalue+=(int)(Mathf.CeilToInt(pin*sma/intTen*0.25f)*itemXiuZheng[(int)type-1]);
					glod=Mathf.CeilToInt(glod*0.25f);
					iype=(abtType)ab;
					break;
				case 5:// 变（变化概率，晕眩概率，魔法盾会抵消，毒伤附加伤害，冰伤疾突率
					ivalue+=(int)(pin*sma/intTen*1*itemXiuZheng[(int)type-1]);
					iype=(abtType)ab;
					break;
				case 6:// 稳（稳定概率，伤害减免，有效力，技能增幅影响
					// Kind 6 takes half, rounded up: 74 becomes 37 before the multiplier.
					ivalue+=(int)(Mathf.CeilToInt(pin*sma/intTen*0.5f)*itemXiuZheng[(int)type-1]);
					glod=Mathf.CeilToInt(glod*0.5f);
					iype=(abtType)ab;
					break;
				case 7:// 神（有效力，韧性，有知力，无敌几率                           智力，魔法强度+%，隔挡几率+%，伤害减免+%
					ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
					iype=(abtType)ab;
					break;
				case 8:// 魃（力量。攻击或者防御或者是智力
					if(pfType==ProfessionType.Soldier){
						
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=abtType.liliang;
					}else if(pfType==ProfessionType.Robber){
						
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=abtType.minjie;
					}else if(pfType==ProfessionType.Master){
						
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=abtType.zhili;
					}
					break;
				case 9:// 殁（敏捷。攻击或者防御
					if(pfType==ProfessionType.Soldier){
						
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=abtType.minjie;
					}else if(pfType==ProfessionType.Robber){
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=abtType.liliang;
					}else if(pfType==ProfessionType.Master){
						
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=abtType.minjie;
					}
					break;
				default:
					break;
			}
			
			// The folded quality decides which indexes count: 1 keeps none, 2 only index 1, 3
			// indexes 1 and 2, and 4 and 5 all three. kknn is the sum of the weight digits at ID
			// positions 8, 10 and 12 for the counted indexes.
			int iniQuality=iv.itemQuality;
			if(iniQuality>=6)iniQuality=iniQuality-4;
			int fenmmm=0;
			int kknn=1;
			switch(iniQuality){
				case 1:
					fenmmm=0;
					break;
				case 2:
					if(id<=1)fenmmm=1;
					else fenmmm=0;
					
					kknn=int.Parse(iv.itemID.Substring(8,1));
					break;
				case 3:
					if(id<=2)fenmmm=1;
					else fenmmm=0;
					kknn=int.Parse(iv.itemID.Substring(8,1))+int.Parse(iv.itemID.Substring(10,1));
					break;
				case 4:
					fenmmm=1;
					kknn=int.Parse(iv.itemID.Substring(8,1))+int.Parse(iv.itemID.Substring(10,1))+int.Parse(iv.itemID.Substring(12,1));
					break;
				case 5:
					fenmmm=1;
					kknn=int.Parse(iv.itemID.Substring(8,1))+int.Parse(iv.itemID.Substring(10,1))+int.Parse(iv.itemID.Substring(12,1));
					break;
			}
			// 动态赋值
			switch(id){
				case 1:
					iv.ATabt1=new itemABT();
					iv.ATabt1.iStr=AbtTypeStr;
					iv.ATabt1.iType=iype;
					// The final value is (stat share + build*own weight/kknn) times the keep flag:
					// build 120, weight 5 and kknn 8 give 74 + 75 = 149, and an index the tier
					// drops gets 0.
					iv.ATabt1.iValue=(int)(ivalue+(int.Parse(iv.itemBuild)*int.Parse(iv.itemID.Substring(8,1))/kknn))*fenmmm;
					break;
				case 2:
					iv.ATabt2=new itemABT();
					iv.ATabt2.iStr=AbtTypeStr;
					iv.ATabt2.iType=iype;
					iv.ATabt2.iValue=(int)(ivalue+(int.Parse(iv.itemBuild)*int.Parse(iv.itemID.Substring(10,1))/kknn))*fenmmm;
					break;
				case 3:
					iv.ATabt3=new itemABT();
					iv.ATabt3.iStr=AbtTypeStr;
					iv.ATabt3.iType=iype;
					iv.ATabt3.iValue=(int)(ivalue+(int.Parse(iv.itemBuild)*int.Parse(iv.itemID.Substring(12,1))/kknn))*fenmmm;
					break;
			}
			return iv;
		}
	/// <summary>
	/// Same structure as getAtb with different kind factors: kind 1 takes a quarter rounded up,
	/// kind 4 a fifth for Master, kind 5 one and a half, and kind 6 is doubled. The tier gating and
	/// build share are the same.
	/// </summary>
	public virtual InventoryItem getAtbOther(string str, int pin, SlotType type, ProfessionType pfType,InventoryItem iv, int id,int intTen) {
		
				int ab=int.Parse(str.Substring(0,1));
				int sma=int.Parse(str.Substring(1,1));		
				abtType iype= new abtType();
				int ivalue = new  int();
				switch(ab){
				case 1:	// 攻击
					ivalue+=(int)(Mathf.CeilToInt(pin*sma/intTen*0.25f)*itemXiuZheng[(int)type-1]);
					iype=(abtType)ab;
					break;
				case 2:// 防御
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=(abtType)ab;
					break;
				case 3:// 气血
					ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
					iype=(abtType)ab;
					break;
				case 4:// 耐
					if(pfType==ProfessionType.Soldier){
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
					}else 
						if(pfType==ProfessionType.Robber){
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
					}else
						if(pfType==ProfessionType.Master){
						ivalue+=(int)((pin*sma/intTen/5)*itemXiuZheng[(int)type-1]);
					}
					iype=(abtType)ab;
					break;
				case 5:// 变
					ivalue+=(int)((pin*sma/intTen*1.5f)*itemXiuZheng[(int)type-1]);
					iype=(abtType)ab;
					break;
				case 6:// 稳
					// Dividing by 0.5 doubles the share: 74 becomes 148 before the multiplier.
					ivalue+=(int)((Mathf.CeilToInt(pin*sma/intTen/0.5f))*itemXiuZheng[(int)type-1]);
					iype=(abtType)ab;
					break;
				case 7:// 神
					ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
					iype=(abtType)ab;
					break;
				case 8:// 魃
					if(pfType==ProfessionType.Soldier){
						
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=abtType.liliang;
					}else if(pfType==ProfessionType.Robber){
						
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=abtType.minjie;
					}else if(pfType==ProfessionType.Master){
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=abtType.zhili;
					}
					break;
				case 9:// 殁
					if(pfType==ProfessionType.Soldier){
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=abtType.minjie;
					}else if(pfType==ProfessionType.Robber){
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=abtType.liliang;
					}else if(pfType==ProfessionType.Master){
						ivalue+=(int)((pin*sma/intTen/1)*itemXiuZheng[(int)type-1]);
						iype=abtType.minjie;
					}
					break;
				default:
					break;
			}
			
			int iniQuality=iv.itemQuality;
			if(iniQuality>=6)iniQuality=iniQuality-4;
			int fenmmm=0;
			int kknn=1;
			switch(iniQuality){
			case 1:
				fenmmm=0;
				break;
			case 2:
				if(id<=1)fenmmm=1;
				else fenmmm=0;
				
				kknn=int.Parse(iv.itemID.Substring(8,1));
				break;
			case 3:
				if(id<=2)fenmmm=1;
				else fenmmm=0;
				kknn=int.Parse(iv.itemID.Substring(8,1))+int.Parse(iv.itemID.Substring(10,1));
				break;
			case 4:
				fenmmm=1;
				kknn=int.Parse(iv.itemID.Substring(8,1))+int.Parse(iv.itemID.Substring(10,1))+int.Parse(iv.itemID.Substring(12,1));
				break;
			case 5:
				fenmmm=1;
				kknn=int.Parse(iv.itemID.Substring(8,1))+int.Parse(iv.itemID.Substring(10,1))+int.Parse(iv.itemID.Substring(12,1));
				break;
			}
			// 动态赋值
			switch(id){
			case 1:
				iv.ATabt1=new itemABT();
				iv.ATabt1.iStr=AbtTypeStr;
				iv.ATabt1.iType=iype;
				iv.ATabt1.iValue=(int)(ivalue+(int.Parse(iv.itemBuild)*int.Parse(iv.itemID.Substring(8,1))/kknn))*fenmmm;
				break;
			case 2:
				iv.ATabt2=new itemABT();
				iv.ATabt2.iStr=AbtTypeStr;
				iv.ATabt2.iType=iype;
				iv.ATabt2.iValue=(int)(ivalue+(int.Parse(iv.itemBuild)*int.Parse(iv.itemID.Substring(10,1))/kknn))*fenmmm;
				break;
			case 3:
				iv.ATabt3=new itemABT();
				iv.ATabt3.iStr=AbtTypeStr;
				iv.ATabt3.iType=iype;
				iv.ATabt3.iValue=(int)(ivalue+(int.Parse(iv.itemBuild)*int.Parse(iv.itemID.Substring(12,1))/kknn))*fenmmm;
				break;
			}
			return iv;
		}
	/// <summary>
	/// Folds quality 6..9 to 2..5 and returns a linear level formula per tier, e.g. level 30 gives
	/// 60, 96, 222, 384 and 506 for tiers 1 to 5; quality 0 or any unlisted tier gives 0.
	/// </summary>
	public virtual int getQuality(int qua,int lv) {
			if(qua>=6)qua=qua-4;
			switch(qua){
				case 1:
					return lv*2;
				case 2:
					return lv*3+6;
				case 3:
					return lv*7+12;
				case 4:
					return lv*12+24;
				case 5:
					return lv*15+56;
			}
			return 0;
		}
	public virtual int GetID(int ItemID) {
		return ItemID;
	}
	public virtual InventoryItem MakeItem(int ItemID,InventoryItem inv) {
		return inv;
	}
	/// <summary>
	/// Looks up objects named 'makeditem1' or 'makeditem2' followed by the ID and destroys each one
	/// found; GameObject.Find only returns active objects.
	/// </summary>
	public virtual void DeleItem(object ItemID) {
		GameObject Equipment1=GameObject.Find("makeditem1"+ItemID.ToString());
		if(Equipment1)Destroy(Equipment1);
		GameObject Equipment2=GameObject.Find("makeditem2"+ItemID.ToString());
		if(Equipment2)Destroy(Equipment2);
	}
	public virtual InventoryItem FindItem(int ItemID,InventoryItem inv) {
		return inv;
	}
	/// <summary>
	/// Repeats SoldierInv's profession and slot selection and its index math, but only returns the
	/// chosen first mesh and creates no objects. It still overwrites the shared mesh, material and
	/// effect fields. Breastplates, rings, collars and belts return null.
	/// </summary>
	public virtual Mesh SoldierInvOther(string ItemID,InventoryItem inv) {
			int tentemp;
			int medltemp;
			int backtntemp;
			int itemleveltemp;
			int itemidtemp=0;
			bool gettrue=false;
			
			GameObject[] e1=null;
			GameObject[] e2=null;
			GameObject[] e3=null;
			gettrue=true;
			if(inv.professionType==ProfessionType.Soldier){
				
				shortswordModleMeshs=zhanshiObj.shortswordModleMeshs;
				dunModleMeshs=zhanshiObj.dunModleMeshs;
				LongswordModleMeshs=zhanshiObj.LongswordModleMeshs;
				
				e1=Effectdun;
				e2=Effectfutou;
				e3=Effectdajian;
				BreastplateTexture=zhanshiObj.BreastplateTexture;
				helmetModleMeshs=zhanshiObj.helmetModleMeshs;
				shoudleModleMeshsR=zhanshiObj.shoudleModleMeshsR;
				shoudleModleMeshsL=zhanshiObj.shoudleModleMeshsL;
				wristModleMeshsR=zhanshiObj.wristModleMeshsR;
				wristModleMeshsL=zhanshiObj.wristModleMeshsL;
				LegModelMeshsR=zhanshiObj.LegModelMeshsR;
				LegModelMeshsL=zhanshiObj.LegModelMeshsL;
				RearModelMeshs=zhanshiObj.RearModelMeshs;
				
				
				
			}else if(inv.professionType==ProfessionType.Robber){
				
				shortswordModleMeshs=gongshouObj.shortswordModleMeshs;
				dunModleMeshs=gongshouObj.dunModleMeshs;
				LongswordModleMeshs=gongshouObj.LongswordModleMeshs;
				
				e1=EffectShuangDao;
				e2=EffectShuangDao;
				e3=Effectgong;
				BreastplateTexture=gongshouObj.BreastplateTexture;
				helmetModleMeshs=gongshouObj.helmetModleMeshs;
				shoudleModleMeshsR=gongshouObj.shoudleModleMeshsR;
				shoudleModleMeshsL=gongshouObj.shoudleModleMeshsL;
				wristModleMeshsR=gongshouObj.wristModleMeshsR;
				wristModleMeshsL=gongshouObj.wristModleMeshsL;
				LegModelMeshsR=gongshouObj.LegModelMeshsR;
				LegModelMeshsL=gongshouObj.LegModelMeshsL;
				RearModelMeshs=gongshouObj.RearModelMeshs;
				
				
			}else if(inv.professionType==ProfessionType.Master){
				shortswordModleMeshs=fashiObj.shortswordModleMeshs;
				dunModleMeshs=null;
				LongswordModleMeshs=fashiObj.LongswordModleMeshs;
				
				e1=Effectfazhang;
				e2=Effectfazhang;
				e3=Effectfazhang;
				BreastplateTexture=fashiObj.BreastplateTexture;
				helmetModleMeshs=fashiObj.helmetModleMeshs;
				shoudleModleMeshsR=fashiObj.shoudleModleMeshsR;
				shoudleModleMeshsL=fashiObj.shoudleModleMeshsL;
				wristModleMeshsR=fashiObj.wristModleMeshsR;
				wristModleMeshsL=fashiObj.wristModleMeshsL;
				LegModelMeshsR=fashiObj.LegModelMeshsR;
				LegModelMeshsL=fashiObj.LegModelMeshsL;
				RearModelMeshs=fashiObj.RearModelMeshs;
			}
			
			if(inv.slotType==SlotType.Helmet){
				ModleMeshs1=helmetModleMeshs;//头盔
				ModleMeshs2=null;
				ModleMaterials=MaterialsArmmo;
				Effects1=null;
				Effects2=null;
				gettrue=true;
			}else if(inv.slotType==SlotType.Breastplate){
				BreastTexture=BreastplateTexture;//护胸甲
				itemleveltemp=inv.itemLevel;
				itemidtemp=(int)((itemleveltemp/10*(BreastTexture.Length)*0.1f)+inv.itemQuality/3);
				itemidtemp=Mathf.Clamp( itemidtemp,0,BreastTexture.Length-1);
				MainBodyTexture = BreastTexture[itemidtemp];
				gettrue=false;
				Effects1=null;
				Effects2=null;				
			}else if(inv.slotType==SlotType.Spaulders){
				ModleMeshs1=shoudleModleMeshsL;//	护肩
				ModleMeshs2=shoudleModleMeshsR;
				ModleMaterials=MaterialsArmmo;	
				Effects1=EffectShoudleL;
				Effects2=EffectShoudleR;
				gettrue=true;
			}else if(inv.slotType==SlotType.Gauntlets){
				ModleMeshs1=wristModleMeshsL;//护腕甲
				ModleMeshs2=wristModleMeshsR;	
				ModleMaterials=MaterialsArmmo;
				Effects1=null;
				Effects2=null;
				gettrue=true;
			}else if(inv.slotType==SlotType.Leggings){
				ModleMeshs1=LegModelMeshsL;//	护腿
				ModleMeshs2=LegModelMeshsR;
				ModleMaterials=MaterialsArmmo;
				Effects1=null;
				Effects2=null;
				gettrue=true;
			}else if(inv.slotType==SlotType.Rear){
				ModleMeshs1=RearModelMeshs;//披风
				ModleMeshs2=null;
				ModleMaterials=MaterialsArmmo;
				Effects1=Effectbeijia;
				Effects2=null;
				gettrue=true;
			}else if(inv.slotType==SlotType.Ring){
				gettrue=false;
			}else if(inv.slotType==SlotType.Collar){
				gettrue=false;
			}else if(inv.slotType==SlotType.Belt){
				gettrue=false;
			}else if(inv.slotType==SlotType.Weapon1){//单手剑
				ModleMeshs1=shortswordModleMeshs;
				ModleMeshs2=dunModleMeshs;
				ModleMaterials=MaterialsWeapon;
				Effects1=EffectShuangDao;
				Effects2=Effectdun;
				gettrue=true;
			}else if(inv.slotType==SlotType.Weapon2){//双手剑
				ModleMeshs1=LongswordModleMeshs;
				ModleMeshs2=null;
				ModleMaterials=MaterialsWeapon;
				Effects1=e3;
				Effects2=null;
				gettrue=true;
			}
			
			bool hasMode=true;
			Mesh otherm=null;
			
			if(gettrue){
				gettrue=false;
				backtntemp=inv.itemQuality;
				if(inv.itemQuality>5)backtntemp=inv.itemQuality-4;
				
				itemleveltemp=inv.itemLevel;
				// Same index formula as SoldierInv: level 30, folded quality 3 and 10 meshes give
				// 3.
				tentemp=(int)((itemleveltemp/12+backtntemp*0.5f)*(ModleMeshs1.Length)*0.1f);
				medltemp=(int)((itemleveltemp/12+backtntemp*0.5f)*(ModleMaterials.Length)*0.1f);
				
				if(tentemp>=(ModleMeshs1.Length))tentemp=(ModleMeshs1.Length-1);
				if(medltemp>=(ModleMaterials.Length))medltemp=(ModleMaterials.Length-1);
				
				if(inv.itemQuality==9){
					if(inv.professionType==ProfessionType.Soldier)itemidtemp=4;
					else if(inv.professionType==ProfessionType.Robber)itemidtemp=5;
					else if(inv.professionType==ProfessionType.Master)itemidtemp=6;
				}else{							
					int btitg=int.Parse(inv.itemBuild);
					if(btitg<100){
						hasMode=false;
					}else if(btitg<200){
						itemidtemp=0;
					}else if(btitg<300){
						itemidtemp=1;
					}else if(btitg<400){
						itemidtemp=2;
					}else if(btitg<500){
						itemidtemp=3;
					}else{
						itemidtemp=7;
					}
				}
				
				// Here the index is clamped at both ends before the mesh is read.
				if(ModleMeshs1.Length>0){
					tentemp=Mathf.Clamp(tentemp,0,ModleMeshs1.Length-1);
					otherm=ModleMeshs1[tentemp];
				}
			}
			
			return otherm;
		}
	/// <summary>
	/// Score weight per attribute kind: Critical x2, Focus x0.8, Defense x0.2, liliang and zhili
	/// x0.5, minjie x1.5; every other kind adds 0.
	/// </summary>
	public virtual float GetCombatAsType(abtType type,int iValue) {
			switch(type){
				case abtType.Critical:
					return iValue*2;
				case abtType.Focus:
					return iValue*0.8f;
				case abtType.Defense:
					return iValue*0.2f;
				case abtType.liliang:
					return iValue*0.5f;
				case abtType.minjie:
					return iValue*1.5f;
				case abtType.zhili:
					return iValue*0.5f;
			}
			return 0;
		}
	/// <summary>
	/// Expects objs[0] to be the item ID string and objs[1] the UISprite; the sprite takes the
	/// item's atlasStr and is left unchanged when decoding returns null.
	/// </summary>
	public virtual void SpriteName(object[] objs) {
			string itemidd=null;
			InventoryItem invv=null;
			UISprite sps=null;
			itemidd=(string)(objs[0]);
			sps=(UISprite)(objs[1]);
			invv=GetItemInfo(itemidd,invv);
			if(invv!=null)sps.spriteName=invv.atlasStr;
		}
	/// <summary>
	/// Appends the color string and the name, each followed by '|', to the label's existing text.
	/// Quality 6 and above index yanseStrs at quality minus 4, so quality 9 reads entry 5.
	/// </summary>
	public virtual void LabelName(object[] objs) {
			string itemidd=null;
			InventoryItem invv=null;
			UILabel sps=null;
			itemidd=(string)(objs[0]);
			sps=(UILabel)(objs[1]);
			invv=GetItemInfo(itemidd,invv);
			string yanseim=null;
			if(invv!=null){
				if(invv.itemQuality<6)yanseim=yanseStrs[invv.itemQuality];
				else yanseim=yanseStrs[invv.itemQuality-4];
				sps.text=sps.text+(yanseim+"|")+(invv.itemName+"|");
			}
		}
	/// <summary>
	/// True when any non-null mesh in toukuis has exactly this name.
	/// </summary>
	public virtual bool LookTou(string name) {
		for(int i=0;i<toukuis.Length;i++){
			if(toukuis[i]!=null && toukuis[i].name==name)return true;
		}
		return false;
	}
	/// <summary>
	/// Compares the first 9 characters and keeps scanning after a match, so the last matching
	/// blueprint wins; with no match the fixed default string is returned.
	/// </summary>
	public virtual string GetPeiFangNameAsID(string id) {
		string str="未知装备";
		YuanUnityPhotonInstantiate yunt = YuanUnityPhoton.GetYuanUnityPhotonInstantiate();
		
			foreach(yuan.YuanMemoryDB.YuanRow row in yunt.ytBlueprint.Rows){
				if(row["BlueprintID"].YuanColumnText.Substring(0,9)==id.Substring(0,9)){
					str=row["BlueprintName"].YuanColumnText;
				}
			}
			return str;
		}
	/// <summary>
	/// Returns the first blueprint row whose id cell equals id exactly, or null.
	/// </summary>
	public virtual yuan.YuanMemoryDB.YuanRow GetPeiFangAsID(string id) {
		foreach(yuan.YuanMemoryDB.YuanRow row in YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytBlueprint.Rows){
			if(row["id"].YuanColumnText==id)return row;
		}
		return null;
	}
	/// <summary>
	/// Returns the first blueprint row whose BlueprintID shares the first 8 characters; both
	/// strings need at least 8 characters.
	/// </summary>
	public virtual yuan.YuanMemoryDB.YuanRow GetPeiFangAsBlueprintID(string BlueprintID) {
		string str=string.Empty;
		foreach(yuan.YuanMemoryDB.YuanRow row in YuanUnityPhoton.GetYuanUnityPhotonInstantiate().ytBlueprint.Rows){
			str=string.Empty;
			str=row["BlueprintID"].YuanColumnText;
			if(str.Substring(0,8)==BlueprintID.Substring(0,8))return row;
		}
		return null;
	}
	/// <summary>
	/// Replaces the label text with color plus name. Only slot values below 12 get a color; the
	/// others get the name alone, because a null string concatenates as empty. A failed decode
	/// leaves the label unchanged.
	/// </summary>
	public virtual void ResolveInventory(object[] objs) {
			string itemidd=null;
			UILabel sps=null;
			InventoryItem invv=null;
			itemidd=(string)(objs[0]);
			sps=(UILabel)(objs[1]);
			invv=GetItemInfo(itemidd,invv);
			if(invv==null)return;
			string yanseim=null;
			if((int)invv.slotType<12){					
				if(invv.slotType==SlotType.Weapon1 || invv.slotType==SlotType.Weapon2){					
					if(invv.itemQuality<6)yanseim=colors[invv.itemQuality];
					else yanseim=colors[invv.itemQuality-4];
				}else{
					if(invv.itemQuality<6)yanseim=colors[invv.itemQuality];
					else yanseim=colors[invv.itemQuality-4];
				}  
			}			
			sps.text=yanseim+invv.itemName;
		}
	public virtual void Main() {
		}
}
