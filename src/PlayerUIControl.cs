/*
 * Keeps the player HUD in sync with the main character's stats. Awake publishes this component as
 * AllManage.PlyUIClStatic, and Start polls Update1 every 0.1 seconds instead of using a per-frame
 * Update. Each poll reads string and numeric values from playerS and AllManage.InvclStatic, and
 * writes a label, slider or sprite only when the new value differs. Optional labels are
 * null-checked. Some of them are filled by loading keys into the shared AllManage.AllMge.Keys list
 * before calling SetLabelLanguageAsID.
 */
using UnityEngine;

[System.Serializable]
public class PlayerUIControl : MonoBehaviour
{
	public PlayerStatus playerS;
	public UISlider fsHP;
	public UIFilledSprite fsNU;
	public UISlider fsEXP;
	public UILabel LabelXueshi;
	public UILabel LabelGold;
	public UILabel LabelTouGuan;
	public UILabel LabelLevel;
	public UILabel Labelhp;
	public UILabel Labelnv;
	public UILabel LabelPower;
	public UILabel LabelPrestige;
	public UILabel LabelPVPPoint;
	
	public UILabel LabelGoldS;
	public UILabel LabelSoulS;
	public UILabel LabelBloodS;
	public UILabel LabelSoulPowerS;
	public UILabel PlayerInfoOtherLabelCombat;
	
	public string str4;
	public string str5;
	public string str6;
	float float1;
	float float2;
	float float3;
	float float4;
	public float float5;
	public float float6;
	float float7;
	public string str1;
	public string str2;
	public string str3;
	
	int ptime=0;
	
	public UISprite SpriteGuang;
	public UISprite spritePro;
	string strSpritePro;
		
	public void Awake()
	{
		AllManage.PlyUIClStatic = this;
	}
	
	public void Start ()
	{
		// The method is invoked by its name, so renaming Update1 silently stops all HUD refreshes.
		InvokeRepeating("Update1",0.1f,0.1f );
	}

	public void Update1 ()
	{
		if (playerS != null)
		{
			if(LabelXueshi.text!=playerS.Bloodstone)
				LabelXueshi.text = playerS.Bloodstone;
			if(LabelBloodS!=null)
			{
				if(LabelBloodS.text!=playerS.Bloodstone)
				{
					LabelBloodS.text = playerS.Bloodstone;
				}
			}
			if(LabelGold.text!=playerS.Money)
				LabelGold.text = playerS.Money;
			strSpritePro = AllManage.InvclStatic.GetProSpriteName();
			if( spritePro.spriteName != strSpritePro )
				spritePro.spriteName = strSpritePro;
			
			// Stats arrive as strings, and int.Parse throws on any text that is not an integer.
			// The results are stored as floats so the ratios below keep their fractions.
			float1 = int.Parse(playerS.Health);//血
			float2 = int.Parse(playerS.Maxhealth);//最大血
			float3 = int.Parse(playerS.Mana);//蓝
			float4 = int.Parse(playerS.Maxmana);//最大蓝
			float5 = playerS.getNowExp();//当前经验
			float6 = playerS.getNextExp();//下个经验
			
			// Health 300 of a maximum of 1000 gives 0.3. A maximum of 0 makes the float division
			// produce infinity or NaN rather than throw.
			if(fsHP.sliderValue != float1/float2)
				fsHP.sliderValue = float1/float2;
			// The glow sprite is shown at 40% health or below: 0.3 shows it, 0.5 hides it.
			if( !(fsHP.sliderValue <= 0.4f) )
				SpriteGuang.enabled=false;
			else
				SpriteGuang.enabled=true;
			if( fsNU.fillAmount != float3/float4 )
				fsNU.fillAmount = float3/float4;
			
			// The experience bar changes at most about once per second. At Time.time 5.7, ptime
			// becomes (int)6.7 = 6, so the next update may come at 6.0, only 0.3 seconds later,
			// because of truncation.
			if(float7!=(float5/float6))
			{
				if(Time.time <= ptime)
				{
				}
				else
				{
					ptime=(int)(Time.time+1);
					float7=float5/float6;
					fsEXP.sliderValue = float7;
				}
			}
			if(LabelLevel.text!=playerS.Level.ToString())
				LabelLevel.text = playerS.Level.ToString();
			
			
			if(LabelPrestige.text!=playerS.Prestige)
				LabelPrestige.text = playerS.Prestige;
			if(LabelPVPPoint.text!=playerS.PVPPoint)
				LabelPVPPoint.text = playerS.PVPPoint;
			
			str1 = playerS.Health + "/" + playerS.Maxhealth;
			if(Labelhp.text!=str1)
				Labelhp.text = str1;
			
			str2 = playerS.Mana + "/" + playerS.Maxmana;
			if(Labelnv.text!=str2)
			Labelnv.text = str2;
			
			str3 = playerS.Power.ToString();
			if(LabelPower.text!=str3)
				LabelPower.text = str3;
			
			
			str4 = playerS.Money;
			if(LabelGoldS!=null)
			{
				if(LabelGoldS.text!=str4)
				{
					// Keys is shared on AllMge. It is cleared and refilled immediately before
					// SetLabelLanguageAsID, so nothing left over from another label is carried
					// along.
					AllManage.AllMge.Keys.Clear();
					AllManage.AllMge.Keys.Add(str4 + "");
					AllManage.AllMge.SetLabelLanguageAsID(LabelGoldS);
				}
			}
			
			str5 = playerS.Soul + "";
			if(LabelSoulS!=null)
			{
				if(LabelSoulS.text!=str5)
				{
					AllManage.AllMge.Keys.Clear();
					AllManage.AllMge.Keys.Add(str5 + "");
					AllManage.AllMge.SetLabelLanguageAsID(LabelSoulS);
				}
			}
			
			// str5 is reused for soul power after soul has been written.
			str5 = playerS.SoulPower + "";
			if(LabelSoulPowerS!=null)
			{
				if(LabelSoulPowerS.text!=str5)
				{
					AllManage.AllMge.Keys.Clear();
					// For soul power, the localization key is added ahead of the numeric value.
					AllManage.AllMge.Keys.Add("messages095");
					AllManage.AllMge.Keys.Add(str5 + "");
					AllManage.AllMge.SetLabelLanguageAsID(LabelSoulPowerS);
				}
			}
		}
		// This runs even when playerS is null, so the combat value refreshes without a player.
		if(PlayerInfoOtherLabelCombat!=null)
			PlayerInfoOtherLabelCombat.text = AllManage.InvclStatic.ComBatLabel.ToString();
	}
	
	public void GetChange ()
	{
	}
	
}
