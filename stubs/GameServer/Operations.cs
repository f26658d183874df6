// Stand-in for the game's server: the answer to each operation, from the request, the saved
// character row and the tables. Item IDs are read as the client reads them: [2..3] level,
// [4] quality, [15..17] build value, [18] hole count, [19..24] three 2-character sockets.
using System;
using System.Collections.Generic;
using System.Linq;
using yuan.YuanMemoryDB;

namespace GameServer
{
	public partial class Server
	{
		// The character's item slots: EquipItem holds 12, each bag 15, every entry ends with ';'.
		static readonly string[] SlotColumns = { "EquipItem", "Inventory1", "Inventory2", "Inventory3", "Inventory4" };
		static readonly int[] SlotCounts = { 12, 15, 15, 15, 15 };
		static readonly string[] QualityNames = { "White", "Green", "Blue", "Purple", "Orange" };

		static List<string> Slots(Session s)
		{
			List<string> l = new List<string>();
			for (int c = 0; c < SlotColumns.Length; c++)
			{
				string[] e = s.Row[SlotColumns[c]].YuanColumnText.Split(';');
				for (int i = 0; i < SlotCounts[c]; i++) l.Add(i < e.Length ? e[i] : "");
			}
			return l;
		}

		static void SaveSlots(Session s, Reply r, List<string> l)
		{
			int k = 0;
			for (int c = 0; c < SlotColumns.Length; c++)
			{
				string text = "";
				for (int i = 0; i < SlotCounts[c]; i++) text += l[k++] + ";";
				if (text != s.Row[SlotColumns[c]].YuanColumnText) Set(s, r, SlotColumns[c], text);
			}
		}

		/// <summary>The slot at index when it holds invID, else the first bag slot holding it.</summary>
		static int Find(List<string> l, string invID, int index)
		{
			if (index >= 0 && index < l.Count && l[index] == invID) return index;
			int i = l.IndexOf(invID, 12);
			if (i < 0) throw new InvalidOperationException("no item " + invID);
			return i;
		}

		/// <summary>Puts an item in the first free bag slot of the opened bags.</summary>
		static void AddItem(Session s, Reply r, List<string> l, string itemID)
		{
			int bags = Math.Max(1, Math.Min(4, I(s.Row["InventoryNum"].YuanColumnText)));
			int i = l.IndexOf("", 12);
			if (i < 0 || i >= 12 + 15 * bags) throw new InvalidOperationException("bag full");
			l[i] = itemID;
		}

		/// <summary>An item's price as Inventorymaker.GetItemInfo sets it, costGold + costBlood × bloodRate: equipment by its
		/// level, quality (graded as getQuality does; 0, unidentified, as 3) and build, with the slot's itemXiuZheng (1 for
		/// every slot in the scene data); a stack "IIII,NN" by its GameItem row (LevelID×100×count×ItemLevel×ItemCash gold,
		/// half for 82…, count×ItemBlood bloodstone).</summary>
		int SalePrice(string item, int bloodRate)
		{
			if (IsEquipment(item))
			{
				int lv = I(item.Substring(2, 2)), q = I(item.Substring(4, 1)), g = q == 0 ? 3 : q >= 6 ? q - 4 : q;
				int p = g == 1 ? lv * 2 : g == 2 ? lv * 3 + 6 : g == 3 ? lv * 7 + 12 : g == 4 ? lv * 12 + 24 : g == 5 ? lv * 15 + 56 : 0;
				int gold = (int)Math.Clamp(200 + (lv * p + (q == 0 ? 0 : I(item.Substring(15, 3)))) * 0.5f + 1, 0, 20000);
				return gold + bloodRate * (q == 1 || q == 6 ? 0 : (int)Math.Max(1, lv * p * (q == 0 ? 0.02f : 0.004f)));
			}
			YuanRow r = item.Length >= 7 ? Row("GameItem", "ItemID", item.Substring(0, 4)) : null;
			if (r == null) return 0;
			int n = I(item.Substring(5, 2)), cash = Math.Clamp(I(r["LevelID"].YuanColumnText) * 100 * n * I(r["ItemLevel"].YuanColumnText) * I(r["ItemCash"].YuanColumnText), 0, 20000);
			return (item.StartsWith("82") ? cash / 2 : cash) + n * I(r["ItemBlood"].YuanColumnText) * bloodRate;
		}

		/// <summary>A cost the client sends (negative amounts): a positive amount is no cost and pays nothing.</summary>
		static bool Charge(Session s, Reply r, int gold, int blood) { return Pay(s, r, Math.Min(0, gold), Math.Min(0, blood)); }

		int Parm(string name) { return I(Row("ClientParms", "Name", name)["Value"].YuanColumnText); }

		/// <summary>What a UseMoney/ShowMoney request of this type costs in gold and bloodstone, or a CostPower/ShowPower one
		/// in Power: the price its panel shows, worked out from num1/num2 and the tables as the client's code works it out.
		/// Any other type costs num1 and num2. A cost is never below zero: only a sale, an opened box, a recharge and the
		/// hourly Power grant pay (a negative price).</summary>
		int[] Price(Session s, object[] a)
		{
			int n1 = I(a[1]), n2 = I(a[2]);
			YuanRow product = Row("PayProduct", "UseMoneyType", a[0].ToString());
			if (product != null) return new[] { 0, -I(product["Bloodstone"].YuanColumnText) };
			switch (a[0].ToString())
			{
			// A sale from the bag, at 500 gold a bloodstone and at most 20000 (EquepmentItemInfo.MaichuItem); a box's level × 20 (WaKControl.Getreward).
			case "Friends": return new[] { -Math.Min(20000, SalePrice((string)a[3], 500)), 0 };
			case "OPENBOX_GETMONEY": return new[] { -n1 * 20, 0 };
			// The hourly grant (InventoryControl) fills Power up to the VIP's cap (PlayerService HP, as xingdongzhi).
			case "CommonBlackPrison": return new[] { Math.Min(0, I(s.Row["Power"].YuanColumnText) - I(Row("PlayerService", "VIPType", s.Row["Serving"].YuanColumnText)["HP"].YuanColumnText)), 0 };
			// Potions (level, bottle level): a bottle (UIXuePingControl's costGold; UIControl.PlusXuePing's for UPGRADE_HPBOTTLE);
			// the bottle's level-up (showView: bottle level × 10 bloodstone); a paid refill (UseYaoPingAsNum: count × FubenCostStone).
			case "PlusXuePing": n1 = n1 * n1 * n2 + 99; n2 = 0; break;
			case "UPGRADE_HPBOTTLE": n1 = n1 * n2 * 5 + 300; n2 = 0; break;
			case "FUBEN_YAOSHUI": n2 = n1 * 10; n1 = 0; break;
			case "YAOSHUI": n2 = Math.Clamp(n1, 1, 10) * Parm("FubenCostStone"); n1 = 0; break;
			// Back to the task (MainTaskWork.HuaFeiFanHui): level × 200. Revival (PlayerDead): by the level in gold, or FuchouBlood.
			case "acc": n1 *= 200; break;
			case "fuhuo10": n1 = (int)Math.Round((n1 / Parm("FuHuobili") + 0.8f) * Parm("FuHuoChangliang")); break;
			case "fuhuo20": n2 = Parm("FuchouBlood"); n1 = 0; break;
			// A skill's next rank: the gold of the profession's PlayerSkill rank that asks for level num1 (SkillControl.rearSkillInit).
			case "SkillUpdateLevel":
				n1 = Tables["PlayerSkill"].SelectRowsEqual("proType", s.Row["ProID"].YuanColumnText).SelectMany(x => x["levelattribut"].YuanColumnText.Split(';'))
					.Select(x => x.Split(',')).Where(f => f.Length > 3 && I(f[3]) == n1).Select(f => I(f[2])).FirstOrDefault();
				break;
			// The skill reset by the resets made (SkillControl.Buttonxidian), the branch change (BranchControl), a hole (EquepmentPunchControl.HoleInt by the holes open).
			case "SkillXidian": int w = I(s.Row["WashAttributePoints"].YuanColumnText); n2 = w == 0 ? 500 : w > 5 ? 1000 : 500 + w * 100; n1 = 0; break;
			case "SkillsBranch": n2 = Parm("SelectBranch"); n1 = 0; break;
			// The sub-branches (SkillControl.SaveAllBranch): one bloodstone each of the num1 changed, as TipsSaveBranchTips labels it (info297).
			case "CharacterOptions": n2 = n1; n1 = 0; break;
			case "打开挖宝厂的选项窗口30": n2 = n1 < 2 ? 5 : n1 == 2 ? 10 : 20; n1 = 0; break;
			// A dungeon's Power (AllResources.GetMapCostPower): its MapLevel of the difficulty num1, 8 to 20, the map
			// asked for (itemID) or the one the player is in; the first kill there spends it (MonsterStatus, the map's level).
			case "Normal": case "JingYingLimit": case "Dungeon": case "HeroDungeon": case "pro1": case "pro2":
				YuanRow map = Row("MapLevel", "MapID", a[3] as string == "" ? s.Map.Replace("Map", "") : (string)a[3]);
				n1 = Math.Clamp(map == null ? 0 : I(map["MapLevel" + n1].YuanColumnText), 8, 20);
				break;
			case "KillNormalMonster": case "KillSabac": n1 = Math.Clamp(n1, 8, 20); break;
			}
			return new[] { Math.Max(0, n1), Math.Max(0, n2) };
		}

		/// <summary>The reward panel's five cards, from the run's card list in turn (none: blanks).</summary>
		static string[] FiveCards(Session s) { return Enumerable.Range(0, 5).Select(k => s.Cards.Count > 0 ? s.Cards[k % s.Cards.Count] : "").ToArray(); }

		static string Digits(int value, int width) { return Math.Max(0, value).ToString().PadLeft(width, '0'); }

		/// <summary>Marrow gold and iron that resolving this item gives, as EquipmentBreakdownControl.GetBrokenMaterial
		/// shows it: the Equipmentresolve row of its level, times the build value over the quality's step, times times.</summary>
		void Resolve(Session s, Reply r, string item, int times)
		{
			int level = int.Parse(item.Substring(2, 2)), q = int.Parse(item.Substring(4, 1)), build = I(item.Substring(15, 3));
			YuanRow row = Tables["Equipmentresolve"].Rows.FirstOrDefault(x => I(x["level"].YuanColumnText) == level);
			if (row == null || q < 1 || q > 5) return;
			times *= Math.Max(1, build / (q == 1 ? 1 : q == 2 ? 4 : q == 3 ? 8 : 12));
			Set(s, r, "MarrowGold", (I(s.Row["MarrowGold"].YuanColumnText) + times * I(row["Gold" + QualityNames[q - 1]].YuanColumnText)).ToString());
			Set(s, r, "MarrowIron", (I(s.Row["MarrowIron"].YuanColumnText) + times * I(row["Iron" + QualityNames[q - 1]].YuanColumnText)).ToString());
		}

		static int Stones(string item) { return (I(item.Substring(2, 2)) + I(item.Substring(4, 1))) / 2; }

		static bool IsEquipment(string item) { return item.Length >= 25 && item[0] < '7'; }

		YuanRow Character(string playerID) { return Players.SelectRowEqual("PlayerID", playerID); }

		void Handle(Op op, Session s, object[] a, Reply r)
		{
			// A player's behaviour (entering, leaving) is logged per connection, before a character is chosen too.
			if (op > Op.SetPlayerBehavior && s.Row == null) throw new InvalidOperationException("no character chosen");
			List<string> slots;
			int i;
			switch (op)
			{
			case Op.Tables:
				Dictionary<string, YuanTable> all = new Dictionary<string, YuanTable>();
				foreach (YuanTable t in Tables.Values)
					if (t.TableName != "PlayerInfo" && t.TableName != "Account") all[t.TableName] = CopyOf(t.TableName, t.Key, t.Rows);
				r.Args = new object[] { all };
				break;
			case Op.Login:
				YuanRow account = Row("Account", "userId", (string)a[0]);
				if (account == null || account["password"].YuanColumnText != (string)a[1]) { r.Code = 1; r.Message = "wrong account or password"; break; }
				r.Args = new object[] { Guid.NewGuid().ToString("N") };
				r.Table = CopyOf("PlayerInfo", "PlayerID", Players.SelectRowsEqual("UserInfo_userId", (string)a[0]));
				break;
			case Op.SendID:
				YuanRow c = Character((string)a[0]);
				if (c == null) throw new InvalidOperationException("no character " + a[0]);
				// The device check: only a device bound through BindDevice may play the character.
				if (c["deviceID"].YuanColumnText != (string)a[5]) { r.Code = 4; r.Message = "device not bound"; break; }
				s.Row = c;
				s.InstanceID = s.Channel = nextID++;
				// The time of this log-on; HangUpTime is when the character last left (OnDisconnect).
				Set(s, r, "LogonTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
				Dictionary<string, string> switches = new Dictionary<string, string>();
				foreach (YuanRow w in Tables["ServerSwitch"].Rows) switches[w["BenefitsType"].YuanColumnText] = w["Value"].YuanColumnText;
				Dictionary<string, int> parms = new Dictionary<string, int>();
				foreach (YuanRow w in Tables["ClientParms"].Rows) parms[w["Name"].YuanColumnText] = I(w["Value"].YuanColumnText);
				r.Args = new object[] { s.InstanceID, DateTime.Now, switches, parms };
				break;
			case Op.BindDevice:
				foreach (YuanRow row in Players.SelectRowsEqual("UserInfo_userId", (string)a[0]))
					row["deviceID"].YuanColumnText = (string)a[1];
				break;
			case Op.SetPlayerBehavior: Behaviours.Add(a[0] + ":" + a[1]); break;
			case Op.UpdateYuanTable:
				YuanTable saved = (YuanTable)a[2];
				if ((string)a[1] == "PlayerInfo")
					foreach (YuanRow row in saved.Rows)
					{
						YuanRow mine = Character(row["PlayerID"].YuanColumnText);
						// deviceID, the account and the wallet are the server's own: the client cannot set them.
						if (mine != null)
							foreach (YuanColumn col in row)
								if (col.ColumnName != "deviceID" && col.ColumnName != "UserInfo_userId" && col.ColumnName != "Money" && col.ColumnName != "Bloodstone")
									mine[col.ColumnName].YuanColumnText = col.YuanColumnText;
					}
				else Saved[(string)a[1] + ":" + (saved.Rows.Count > 0 ? saved.Rows[0][saved.Key].YuanColumnText : "")] = saved;
				break;
			case Op.UseMoney:
			case Op.CostPower:
				// The price is the one the panel shows (Price). A recharge (store1…) is paid once for each payment the payment SDK took.
				YuanRow product = op == Op.UseMoney ? Row("PayProduct", "UseMoneyType", a[0].ToString()) : null;
				if (product != null && !SDKManager.Receipts.Remove(product["propTag"].YuanColumnText)) { r.Code = 6; r.Message = "not paid"; break; }
				int[] price = Price(s, a);
				// A sale (Friends) takes the item from the bag: its stack is named with its grade ("8301,03,1").
				bool sale = a[0].ToString() == "Friends";
				slots = Slots(s);
				i = sale ? slots.FindIndex(12, x => x != "" && (x == (string)a[3] || ((string)a[3]).StartsWith(x + ","))) : -1;
				if (sale && i < 0) { r.Code = 5; r.Message = "no item " + a[3]; break; }
				if (op == Op.UseMoney) { if (!Pay(s, r, -price[0], -price[1])) break; }
				else
				{
					int power = I(s.Row["Power"].YuanColumnText) - price[0];
					if (power < 0) { r.Code = 13; r.Message = "not enough power"; break; }
					Set(s, r, "Power", power.ToString());
				}
				if (sale) { slots[i] = ""; SaveSlots(s, r, slots); }
				// The reset's price grows with the resets made (SkillControl.Buttonxidian reads them): one more.
				if (a[0].ToString() == "SkillXidian") Set(s, r, "WashAttributePoints", (I(s.Row["WashAttributePoints"].YuanColumnText) + 1).ToString());
				r.Args = new object[] { a[0] };
				break;
			// Whether the wallet holds the price: the panels show its amount, the gold or else the bloodstone.
			case Op.ShowMoney:
				price = Price(s, a);
				bool enough = I(s.Row["Money"].YuanColumnText) >= price[0] && I(s.Row["Bloodstone"].YuanColumnText) >= price[1];
				r.Args = new object[] { a[0], enough ? 0 : 13, price[0] != 0 ? price[0] : price[1], price[1], 0 };
				break;
			// Whether the Power covers the price: the callbacks (GoLevelTipsPower…) take it as a bool.
			case Op.ShowPower: price = Price(s, a); r.Args = new object[] { a[0], I(s.Row["Power"].YuanColumnText) >= price[0] ? 0 : 13, I(s.Row["Power"].YuanColumnText) >= price[0] }; break;
			case Op.ClientMoney: Charge(s, r, I((string)a[0]), I((string)a[1])); break;
			case Op.AddTili: r.Args = new object[] { I(s.Row["Power"].YuanColumnText) }; break;
			case Op.TransactionRequest:
				// A trade between two characters in the game (PlayerInfo rows). Asked (OK) of another, it reaches that
				// player as the asker's name, ID and kind of request. The answer to a waiting ask reaches the asker too:
				// OK opens the trade for both (the other's name and the trade's ID); NO tells the asker who refused.
				YuanRow trader = Character((string)a[2]);
				Session traderSession = Sessions.Values.FirstOrDefault(x => x.Row != null && x.Row == trader && x != s);
				if (traderSession == null) { r.Code = 5; r.Message = "no player " + a[2] + " in the game"; break; }
				string myName = s.Row["PlayerName"].YuanColumnText, myID = s.Row["PlayerID"].YuanColumnText;
				if (List("Transaction" + a[2]).Remove(s.Row))
				{
					string tradeID = (nextID++).ToString();
					if ((string)a[0] == "OK") r.Args = new object[] { trader["PlayerName"].YuanColumnText, tradeID };
					traderSession.Peer.SendEvent(r.Args != null ? Event(op, myName, tradeID) : Event(op, myName));
				}
				else if ((string)a[0] == "OK")
				{
					List("Transaction" + myID).Add(trader);
					traderSession.Peer.SendEvent(Event(op, myName, myID, a[1]));
				}
				else { r.Code = 5; r.Message = "no trade asked by " + a[2]; }
				break;
			// An honour (HonorType) counts up; no other column is the request's to add to.
			case Op.SetHonor:
				if (!Enum.IsDefined(typeof(yuan.YuanPhoton.HonorType), a[0])) { r.Code = 13; r.Message = "not an honour"; break; }
				Set(s, r, (string)a[0], (I(s.Row[(string)a[0]].YuanColumnText) + I(a[1])).ToString());
				break;
			case Op.PlayerInMap:
			case Op.InGameRoom: s.Map = s.Run = (string)a[0]; break;
			// Out of the arena's room: its events no longer reach him.
			case Op.LeaveRoom: if (s.Map == (string)a[0]) s.Map = ""; break;
			// The result of a duel against a player (by ID): he has been challenged once more (pvp1BeNum, which UIControl.YaoQingPVP reads of him).
			case Op.PVP1Fruit:
				YuanRow foe = Character((string)a[0]);
				if (foe != null) foe["pvp1BeNum"].YuanColumnText = (I(foe["pvp1BeNum"].YuanColumnText) + 1).ToString();
				break;
			case Op.EquepmentBuild:
				slots = Slots(s);
				i = Find(slots, (string)a[0], I(a[1]));
				// a[2] is 1 with the bloodstone, a[5] false for a free attempt. The price, as EquepmentBuildControl
				// shows it: level × quality × ClientParms "Equepment" gold, the marrow of the item's Equipmentenhance
				// row, and with the bloodstone build × 0.2 + 10 stones, which make it sure; else it succeeds at the
				// 80% that GetSuccess shows.
				int level = I(slots[i].Substring(2, 2)), q = int.Parse(slots[i].Substring(4, 1)), build = I(slots[i].Substring(15, 3));
				int cq = q >= 6 ? q - 4 : q;
				YuanRow en = Tables["Equipmentenhance"].Rows.FirstOrDefault(x => I(x["level"].YuanColumnText) == level);
				int iron = I(s.Row["MarrowIron"].YuanColumnText) - (en == null ? 0 : I(en[QualityNames[cq - 1] + "Iron"].YuanColumnText));
				int marrow = I(s.Row["MarrowGold"].YuanColumnText) - (en == null ? 0 : I(en[QualityNames[cq - 1] + "Gold"].YuanColumnText));
				if ((bool)a[5])
				{
					if (iron < 0 || marrow < 0) { r.Code = 13; r.Message = "not enough marrow"; break; }
					if (!Pay(s, r, -level * q * I(Row("ClientParms", "Name", "Equepment")["Value"].YuanColumnText), I(a[2]) == 1 ? -(int)(build * 0.2f + 10) : 0)) break;
					Set(s, r, "MarrowIron", iron.ToString());
					Set(s, r, "MarrowGold", marrow.ToString());
				}
				Set(s, r, "EquipUpdateNum", (I(s.Row["EquipUpdateNum"].YuanColumnText) + 1).ToString());
				r.Args = new object[] { I(a[2]) == 1 || random.Next(100) < 80 };
				if (!(bool)r.Args[0]) break;
				// The build value grows by the quality's step, as EquepmentBuildControl.BuildOneID shows.
				int step = cq == 1 ? 0 : cq == 2 ? 4 : cq == 3 ? 8 : cq == 4 || cq == 5 ? 12 : 6;
				slots[i] = slots[i].Substring(0, 15) + Digits(build + step, 3) + slots[i].Substring(18, 7);
				SaveSlots(s, r, slots);
				break;
			case Op.EquepmentHole:
				slots = Slots(s);
				i = Find(slots, (string)a[0], I(a[1]));
				// Character 18 counts the open sockets plus one, as EquepmentItemInfo shows them: the first hole makes it 2.
				int holes = int.Parse(slots[i].Substring(18, 1));
				if (holes >= 4) { r.Code = 5; r.Message = "all holes open"; break; }
				// Its price: the one Price gives the punch panel's question (EquepmentPunchControl.DaKong) for these holes.
				int[] holeCost = Price(s, new object[] { "打开挖宝厂的选项窗口30", holes, 0, "" });
				if (!Pay(s, r, -holeCost[0], -holeCost[1])) break;
				slots[i] = slots[i].Substring(0, 18) + Math.Max(2, holes + 1) + slots[i].Substring(19);
				SaveSlots(s, r, slots);
				break;
			case Op.EquepmentMosaic:
				slots = Slots(s);
				i = Find(slots, (string)a[0], I(a[1]));
				// The stone is a bag stack "81TL,NN" (the client names it with its grade, "81TL,NN,G"): one is used.
				string gem = (string)a[3];
				int hole = I(a[2]), stone = gem.Length < 7 ? -1 : slots.FindIndex(12, x => x.Length >= 7 && x.Substring(0, 7) == gem.Substring(0, 7));
				if (stone < 0 || hole < 1 || hole + 1 > int.Parse(slots[i].Substring(18, 1))) { r.Code = 5; r.Message = "no stone or hole"; break; }
				if (!Charge(s, r, I(a[4]), I(a[5]))) break;
				// A socket holds the stone's type and level, characters 2 and 3 of its ID.
				slots[i] = slots[i].Substring(0, 17 + 2 * hole) + gem.Substring(2, 2) + slots[i].Substring(19 + 2 * hole);
				int gems = I(slots[stone].Substring(5, 2)) - 1;
				slots[stone] = gems > 0 ? slots[stone].Substring(0, 5) + Digits(gems, 2) + slots[stone].Substring(7) : "";
				SaveSlots(s, r, slots);
				break;
			case Op.EquepmentProduce:
				// a[0] is a BlueprintID: "9", the made item's first 15 characters, then four materials of
				// 4-character ID and 2-digit count, each taken from a bag stack ("IIII,NN,G") that holds enough.
				string plan = (string)a[0];
				slots = Slots(s);
				if (Row("Blueprint", "BlueprintID", plan) == null) { r.Code = 5; r.Message = "no blueprint"; break; }
				for (int m = 16; m + 6 <= plan.Length && r.Code == 0; m += 6)
				{
					string need = plan.Substring(m, 4);
					int num = I(plan.Substring(m + 4, 2));
					i = slots.FindIndex(12, x => x.Length >= 7 && x.StartsWith(need + ",") && I(x.Substring(5, 2)) >= num);
					if (i < 0) { r.Code = 5; r.Message = "not enough " + need; break; }
					int rest = I(slots[i].Substring(5, 2)) - num;
					slots[i] = rest == 0 ? "" : slots[i].Substring(0, 5) + Digits(rest, 2) + slots[i].Substring(7);
				}
				if (r.Code != 0) break;
				AddItem(s, r, slots, plan.Substring(1, 15) + "0000000000");
				if (!Charge(s, r, I(a[1]), I(a[2]))) break;
				SaveSlots(s, r, slots);
				break;
			case Op.EquipmentResolve:
				slots = Slots(s);
				i = Find(slots, (string)a[0], -1);
				// The bloodstone, (level + quality) / 2 of them, doubles the yield.
				if ((bool)a[1] && !Pay(s, r, 0, -Stones(slots[i]))) break;
				Resolve(s, r, slots[i], (bool)a[1] ? 2 : 1);
				slots[i] = "";
				SaveSlots(s, r, slots);
				r.Args = new object[] { true };
				break;
			case Op.EquipmentResolveAll:
			case Op.EquipmentSellAll:
				slots = Slots(s);
				// a[0]: the ticked qualities (0 where not ticked). A sale pays each item's price at 500 gold a bloodstone
				// (EquipmentBreakdownControl.GetAllCost); the bloodstone, as for one item, doubles the yield.
				List<int> picked = Enumerable.Range(12, slots.Count - 12).Where(k => IsEquipment(slots[k]) && ((int[])a[0]).Contains(int.Parse(slots[k].Substring(4, 1)))).ToList();
				bool stones = op == Op.EquipmentResolveAll && (bool)a[1];
				if (!Pay(s, r, op == Op.EquipmentSellAll ? picked.Sum(k => SalePrice(slots[k], 500)) : 0, stones ? -picked.Sum(k => Stones(slots[k])) : 0)) break;
				foreach (int k in picked)
				{
					if (op == Op.EquipmentResolveAll) Resolve(s, r, slots[k], stones ? 2 : 1);
					slots[k] = "";
				}
				SaveSlots(s, r, slots);
				r.Args = new object[] { true };
				break;
			case Op.BuyStore:
			case Op.GetRandomItem:
				// The item is the store list's entry at the index (store type 0 holds the random items, whose
				// quality is rolled on buying); the answer is the store's list again.
				string[] store = StoreItems(op == Op.BuyStore ? I(a[0]) : 0);
				int at = I(a[op == Op.BuyStore ? 1 : 0]);
				string bought = at >= 0 && at < store.Length ? store[at] : "";
				if (op == Op.BuyStore && bought != (string)a[5]) bought = "";
				if (bought == "") { r.Code = 5; r.Message = "not in the store"; break; }
				if (op == Op.GetRandomItem) bought = bought.Substring(0, 4) + random.Next(1, 5) + bought.Substring(5);
				slots = Slots(s);
				AddItem(s, r, slots, bought);
				if (!Charge(s, r, I(a[2]), I(a[3]))) break;
				SaveSlots(s, r, slots);
				r.Args = new object[] { store };
				break;
			case Op.GetStoreList: r.Args = new object[] { I(a[0]), StoreItems(I(a[0])) }; break;
			case Op.GetBuyInfor:
				// The recharge products: price, name and the payment SDK's product tag.
				r.Args = Tables["PayProduct"].Rows.Select(x => (object)new Dictionary<string, string> {
					{ "propTag", x["propTag"].YuanColumnText }, { "propName", x["propName"].YuanColumnText }, { "propPrice", x["propPrice"].YuanColumnText } }).ToArray();
				break;
			case Op.UseItem:
				// Item entries are "IIII,NN": one of the stack is used up.
				List<string> items = s.Row["Item"].YuanColumnText.Split(';').ToList();
				i = items.FindIndex(x => x.StartsWith((string)a[0] + ","));
				if (i < 0) { r.Code = 5; r.Message = "no item " + a[0]; break; }
				int left = I(items[i].Substring(5)) - 1;
				items[i] = left > 0 ? (string)a[0] + "," + Digits(left, 2) : "";
				Set(s, r, "Item", string.Join(";", items.Where(x => x != "")) + ";");
				r.Args = new object[] { a[0] };
				break;
			case Op.TaskAccepted:
			case Op.TaskGiveUp:
			case Op.TaskAddNums:
			case Op.TaskComplete:
				// Task entries are "id,jindu,doneNum;" as MainPersonStatus writes them: accepted at 1, at 2 once
				// the count reaches the Task row's doneNum (an item task (type 4) is reported once, when the bag
				// holds them all); finishing pays the row's gold, rank and exp.
				YuanRow task = Row("Task", "id", (string)a[0]);
				List<string> tasks = s.Row["Task"].YuanColumnText.Split(';').Where(x => x != "").ToList();
				i = tasks.FindIndex(x => x.Split(',')[0] == (string)a[0]);
				if (task == null || (op != Op.TaskAccepted && i < 0)) { r.Code = 5; r.Message = "no task " + a[0]; break; }
				if (op == Op.TaskAccepted && i < 0) tasks.Add(a[0] + ",1,0");
				if (op == Op.TaskAddNums) { string[] f = tasks[i].Split(','); int n = task["taskType"].YuanColumnText == "4" ? I(task["doneNum"].YuanColumnText) : I(f[2]) + 1; tasks[i] = f[0] + "," + (n >= I(task["doneNum"].YuanColumnText) ? "2" : f[1]) + "," + n; }
				if (op == Op.TaskGiveUp || op == Op.TaskComplete) tasks.RemoveAt(i);
				if (op == Op.TaskComplete)
				{
					Set(s, r, "CompletTask", s.Row["CompletTask"].YuanColumnText + a[0] + ";");
					Pay(s, r, I(task["gold"].YuanColumnText), 0);
					Set(s, r, "Rank", (I(s.Row["Rank"].YuanColumnText) + I(task["rank"].YuanColumnText)).ToString());
					AddExp(s, r, I(task["exp"].YuanColumnText));
				}
				Set(s, r, "Task", string.Concat(tasks.Select(x => x + ";")));
				r.Args = op == Op.TaskComplete ? new object[] { a[0], I(task["exp"].YuanColumnText) } : new object[] { a[0] };
				break;
			case Op.Training:
			case Op.QuickTraining:
				// The change of each stat, rolled within the Training row's range; kept or dropped by TrainingSave.
				YuanRow train = Row("Training", "id", op == Op.Training ? (string)a[0] : "quick");
				if (train == null || (op == Op.Training && !Charge(s, r, I(a[1]), I(a[2])))) { if (r.Code == 0) { r.Code = 5; r.Message = "no training"; } break; }
				string[] stats = { "Stamina", "Strength", "Agility", "Intellect", "Focus" };
				s.Training = stats.Select(x => random.Next(I(train["Min"].YuanColumnText), I(train["Max"].YuanColumnText) + 1)).ToArray();
				r.Args = new object[] { s.Training };
				break;
			// The roll waiting to be kept or dropped; none once TrainingSave took it (xSave asks after it).
			case Op.ShowTrainingInfo: if (s.Training != null) r.Args = new object[] { s.Training }; break;
			case Op.TrainingSave:
				if (I(a[0]) == 1 && s.Training != null)
				{
					string[] st = { "Stamina", "Strength", "Agility", "Intellect", "Focus" };
					for (i = 0; i < 5; i++) Set(s, r, st[i], (I(s.Row[st[i]].YuanColumnText) + s.Training[i]).ToString());
				}
				s.Training = null;
				break;
			case Op.DoneCard:
				// Rewards from the run: stars by deaths, five cards from its item list; the gold and bloodstone picked up are paid
				// once, at the end of a run in the dungeon it names (a[11]) that the player entered (a town, "Map1..", is none: UIControl.Awake).
				int stars = Math.Max(1, Math.Min(5, 5 - I(a[0])));
				s.Cards = ((string)a[7]).Split(';', ',').Where(x => x != "").ToList();
				string[] cards = FiveCards(s);
				bool run = s.Run == "Map" + a[11] && !s.Run.StartsWith("Map1");
				int gold = run ? I(a[8]) : 0, blood = run ? I(a[9]) : 0;
				if (run) s.Run = "";
				Pay(s, r, gold, blood);
				r.Args = new object[] { gold, 0, cards, stars, stars * 400f, 0, 0, blood, 0, 0, 0 };
				break;
			case Op.OpenCard:
				if (s.Cards.Count == 0) { r.Code = 5; r.Message = "no card"; break; }
				string card = s.Cards[random.Next(s.Cards.Count)];
				slots = Slots(s);
				if (IsEquipment(card)) { AddItem(s, r, slots, card); SaveSlots(s, r, slots); }
				else
				{
					// Any other card adds one to its "IIII,NN" stack of the Item column.
					List<string> stack = s.Row["Item"].YuanColumnText.Split(';').Where(x => x != "").ToList();
					int k = stack.FindIndex(x => x.StartsWith(card + ","));
					if (k < 0) stack.Add(card + ",01"); else stack[k] = card + "," + Digits(I(stack[k].Substring(5)) + 1, 2);
					Set(s, r, "Item", string.Join(";", stack) + ";");
				}
				r.Args = new object[] { card };
				break;
			case Op.DoneCardPVP:
				// The row of the map the player is in (its room name starts with it); a[1] is the client's own code for it.
				YuanRow field = Tables["Battlefield"].Rows.FirstOrDefault(x => s.Map.StartsWith("Map" + x["mapid"].YuanColumnText));
				// Five cards from its list, for the panel's five, turned as the dungeon's are (OpenCard).
				s.Cards = field == null ? new List<string>() : field["CardItems"].YuanColumnText.Split(';').Where(x => x != "").ToList();
				r.Args = new object[] { FiveCards(s), I(s.Row["PVPPoint"].YuanColumnText) };
				break;
			case Op.JoinActivity:
				YuanRow act = Row("Activity", "id", (string)a[0]);
				if (act == null) { r.Code = 5; r.Message = "no activity"; break; }
				// Its map, the instance, and the boss's full health.
				r.Args = new object[] { act["MapID"].YuanColumnText, nextID++, I(act["BossHP"].YuanColumnText) };
				break;
			// The boss of the activity whose map the player is in.
			case Op.ActivityHitBoss: r.Args = new object[] { HitBoss(Row("Activity", "MapID", s.Map.Replace("Map", ""))?["id"].YuanColumnText ?? "activity", I(a[0])) }; break;
			case Op.BattlefieldHitBoss:
				HitBoss((string)a[0], I(a[1]));
				r.Args = new object[] { new int[] { HitBoss("Red", 0), HitBoss("Blue", 0) } };
				// A side's boss down ends the battlefield, the other side winning (ArenaControl.LookTeam: a side's base at no health).
				if (HitBoss((string)a[0], 0) == 0) EndBattlefield(s, (string)a[0] == "Red" ? "Blue" : "Red");
				break;
			// The defence battle of the player's map: joined if another player there has one going, else begun with this ball's full
			// health; answered with the seconds since it began, from which the client counts its waves.
			case Op.DefenceBattleStart:
				if (!DefenceBegun.ContainsKey(s.Map) || !Sessions.Values.Any(x => x != s && x.Map == s.Map))
				{
					DefenceBegun[s.Map] = UnityEngine.Time.time;
					ballHP[s.Map] = I(a[0]);
				}
				r.Args = new object[] { (int)(UnityEngine.Time.time - DefenceBegun[s.Map]) };
				break;
			case Op.BallApplyDamage: r.Args = new object[] { ballHP[s.Map] -= I(a[0]) }; break;
			// Its last wave beaten: the battle is over.
			case Op.DefenceFinish: DefenceBegun.Remove(s.Map); break;
			case Op.GetTable:
				YuanTable t0;
				// What the client saved, else the table's row of that id (a Corps), else none.
				r.Table = Saved.TryGetValue((string)a[1] + ":" + a[0], out t0) ? CopyOf(t0.TableName, t0.Key, t0.Rows)
					: CopyOf((string)a[1], "id", Tables.TryGetValue((string)a[1], out t0) ? t0.SelectRowsEqual("id", (string)a[0]) : new YuanRow[0]);
				break;
			// The player's team: the temp team made for its place, whose first member leads.
			case Op.GetMyTeams: r.Table = CopyOf((string)a[1], "PlayerID", Team(s)); break;
			// The joiner learns whether he leads (he made the team: its first member) or joined it.
			case Op.TempTeamAdd: Join(s, "TempTeam", (string)a[0]); r.Args = new object[] { a[0], Team(s)[0]["PlayerID"].YuanColumnText == s.Row["PlayerID"].YuanColumnText }; TellTeam((string)a[0], new Session[0]); break;
			// The head makes a member head, removes one or ends the team; anyone may remove himself. The members are told.
			case Op.TeamPlayerUp:
			case Op.TeamRemove:
			case Op.TeamDissolve:
				List<YuanRow> team = Team(s);
				string who = op == Op.TeamDissolve ? team.Select(x => x["PlayerID"].YuanColumnText).FirstOrDefault() : (string)a[0];
				YuanRow member = team.FirstOrDefault(x => x["PlayerID"].YuanColumnText == who);
				if (member == null || (team[0]["PlayerID"].YuanColumnText != s.Row["PlayerID"].YuanColumnText && who != s.Row["PlayerID"].YuanColumnText)) { r.Code = 5; r.Message = "not the team's head"; break; }
				List<YuanRow> gone = op == Op.TeamDissolve ? team : op == Op.TeamRemove ? new List<YuanRow> { member } : new List<YuanRow>();
				if (op == Op.TeamPlayerUp) { List("TempTeam").Remove(member); List("TempTeam").Insert(List("TempTeam").IndexOf(team[0]), member); }
				foreach (YuanRow g in gone) List("TempTeam").Remove(g);
				TellTeam(member["Place"].YuanColumnText, SessionsOf(gone));
				break;
			// The head came into a map: the other members are asked to follow, to its level and difficulty and the instance it is in
			// (its channel; TempTeamHeadGoMap: to the instance it sent, in the team's place "map,difficulty").
			case Op.TeamHeadIn:
			case Op.TempTeamHeadGoMap:
				team = Team(s);
				if (team.Count == 0 || team[0]["PlayerID"].YuanColumnText != s.Row["PlayerID"].YuanColumnText) break;
				foreach (Session o in SessionsOf(team).Where(x => x != s))
					o.Peer.SendEvent(op == Op.TeamHeadIn ? Event(op, (string)a[0], s.Channel) : Event(op, I(a[0]), team[0]["Place"].YuanColumnText));
				break;
			// Alone or the maker of her temp team (its first member): she leads, and is answered; a member is not.
			case Op.IsTeamHead: if (Team(s).Select(x => x["PlayerID"].YuanColumnText).DefaultIfEmpty(s.Row["PlayerID"].YuanColumnText).First() == s.Row["PlayerID"].YuanColumnText) r.Args = new object[0]; break;
			// A battlefield of its own place (UIControl.CreateChengQu "MapCity", CreateXueDi "MapOut"): two there are a match.
			case Op.LegionOneAdd: Join(s, "LegionOne", (string)a[0]); Match(s, "LegionOne", (string)a[0], "8"); break;
			case Op.LegionPVPAddQueue: Join(s, "LegionOne", "Random"); r.Args = new object[0]; Match(s, "LegionOne", "Random", "8"); break;
			// The arena and duel queues, by kind: "1" the duel (sent without a corps), else the team size.
			case Op.PVPTeamCreate:
				string kind = a[0] == null ? "1" : a[1].ToString();
				Join(s, "PVP", kind);
				r.Args = new object[] { a[0], a[1] };
				Match(s, "PVP", kind, kind);
				break;
			case Op.PVPTeamDissolve: case Op.PVPCancel: Leave(s, "PVP"); r.Args = new object[0]; break;
			// A matched player's answer: 1 (or true) goes; once both go, each gets PVPGO's values. A no ends the match for both.
			case Op.LegionPVPInfo:
			case Op.LegionInfo:
				Session[] pair;
				if (!matches.TryGetValue(s, out pair)) break;
				if (a[0].Equals(1) || a[0].Equals(true)) s.Ready = true; else { foreach (Session o in pair) { matches.Remove(o); o.Peer.SendEvent(Event(Op.PVPCancel)); } break; }
				if (pair.All(o => o.Ready)) Go(pair);
				break;
			// She leaves her temp team: the team is told as for TeamRemove (she gets an empty one), and she is answered.
			case Op.RemoveTempTeam:
			case Op.TempTeamPlayerRemove:
				team = Team(s);
				Leave(s, "TempTeam");
				if (team.Count > 0) TellTeam(team[0]["Place"].YuanColumnText, new[] { s });
				r.Args = new object[0];
				break;
			case Op.LegionOneRemove: Leave(s, "LegionOne"); r.Args = new object[0]; break;
			case Op.GetTempTeam: r.Table = CopyOf("TempTeam", "id", List("TempTeam").Where(x => x["Place"].YuanColumnText == (string)a[0])); break;
			case Op.GetLegionOneList: r.Table = CopyOf("LegionOne", "PlayerID", List("LegionOne")); break;
			case Op.GetRankOne:
				List<YuanRow> ranked = Players.Rows.OrderByDescending(x => I(x["ListsPoint"].YuanColumnText)).ToList();
				r.Args = new object[] { ranked.FindIndex(x => x["PlayerID"].YuanColumnText == (string)a[1]) + 1 };
				break;
			case Op.HuntingMap:
				YuanRow map = Row("MapLevel", "MapID", (string)a[1]);
				if (map == null) { r.Code = 5; r.Message = "no map"; break; }
				// The fee the player was shown (TipsMoney with the map's level): that many gold.
				// The answer names the kind of request (1, 2: a sweep; 3: the paid entry).
				if (Charge(s, r, -I(a[0]), 0)) r.Args = new object[] { a[3] };
				break;
			default:
				HandleMap(op, s, a, r);
				break;
			}
		}

		/// <summary>The players waiting in a list (temp teams, single battlefield players), one row each.</summary>
		List<YuanRow> List(string name)
		{
			List<YuanRow> l;
			if (!Lists.TryGetValue(name, out l)) Lists[name] = l = new List<YuanRow>();
			return l;
		}

		/// <summary>The rows of the temp team the player is in (its place's), the head first; none when in none.</summary>
		List<YuanRow> Team(Session s)
		{
			YuanRow mine = List("TempTeam").FirstOrDefault(x => x["PlayerID"].YuanColumnText == s.Row["PlayerID"].YuanColumnText);
			return mine == null ? new List<YuanRow>() : List("TempTeam").Where(x => x["Place"].YuanColumnText == mine["Place"].YuanColumnText).ToList();
		}

		/// <summary>The sessions of the players these rows name (by PlayerID).</summary>
		IEnumerable<Session> SessionsOf(IEnumerable<YuanRow> rows) =>
			Sessions.Values.Where(x => x.Row != null && rows.Any(m => m["PlayerID"].YuanColumnText == x.Row["PlayerID"].YuanColumnText));

		/// <summary>Each member of the place's team gets the team (its rows, head and ID); those gone get an empty one and leave it.</summary>
		void TellTeam(string place, IEnumerable<Session> gone)
		{
			List<YuanRow> team = List("TempTeam").Where(x => x["Place"].YuanColumnText == place).ToList();
			foreach (Session o in SessionsOf(team))
				o.Peer.SendEvent(Event(Op.GetMyTeams, CopyOf("PlayerTeam", "PlayerID", team), team[0]["PlayerID"].YuanColumnText, team[0]["id"].YuanColumnText));
			foreach (Session o in gone)
			{
				o.Peer.SendEvent(Event(Op.GetMyTeams, new YuanTable("PlayerTeam", "PlayerID"), "", ""));
				o.Peer.SendEvent(Event(Op.TempTeamPlayerRemove));
			}
		}

		void Leave(Session s, string list) { List(list).RemoveAll(x => x["PlayerID"].YuanColumnText == s.Row["PlayerID"].YuanColumnText); }

		void Join(Session s, string list, string place)
		{
			Leave(s, list);
			YuanRow row = new YuanRow();
			row["id"].YuanColumnText = (nextID++).ToString();
			row["Place"].YuanColumnText = place;
			foreach (string c in new[] { "PlayerID", "PlayerName", "PlayerLevel", "ProID" }) row[c].YuanColumnText = s.Row[c].YuanColumnText;
			List(list).Add(row);
		}

		// Matched players waiting for each other's answer.
		readonly Dictionary<Session, Session[]> matches = new Dictionary<Session, Session[]>();

		/// <summary>Two players waiting for one kind are a match: each is asked (LegionPVPInfo) with the kind's code.</summary>
		void Match(Session s, string list, string place, string code)
		{
			List<YuanRow> found = List(list).Where(x => x["Place"].YuanColumnText == place).Take(2).ToList();
			if (found.Count < 2) return;
			Session[] pair = found.Select(w => Sessions.Values.First(x => x.Row != null && x.Row["PlayerID"].YuanColumnText == w["PlayerID"].YuanColumnText)).ToArray();
			foreach (Session o in pair)
			{
				Leave(o, list);
				o.Ready = false;
				o.Code = code;
				o.Place = place;
				matches[o] = pair;
				o.Peer.SendEvent(Event(Op.LegionPVPInfo, code));
			}
			// A battlefield ("8") asks no one to confirm (UIControl.WanChengPeiDui): its players go in at once.
			if (code == "8") Go(pair);
		}

		/// <summary>Into the arena: a Battlefield row of the match's kind; each side a team of one, the first's team head.</summary>
		void Go(Session[] pair)
		{
			string code = pair[0].Code, id = (nextID++).ToString();
			// The kind's field, that of the place waited for when it has one.
			YuanRow field = Tables["Battlefield"].Rows.OrderBy(x => x["Place"].YuanColumnText != pair[0].Place).First(x => x["Kinds"].YuanColumnText.Split(';').Contains(code));
			for (int k = 0; k < 2; k++)
			{
				matches.Remove(pair[k]);
				pair[k].Team = k == 0 ? "Red" : "Blue";
				string[] v = { id, pair[k].Team, pair[1 - k].Team, pair[k].Team, code, pair[0].Row["PlayerID"].YuanColumnText, field["Field"].YuanColumnText,
					field["id"].YuanColumnText, "", "", id, DateTime.Now.ToString() };
				pair[k].Peer.SendEvent(Event(Op.LegionPVPInfo, new object[] { v }));
			}
		}

		static ExitGames.Client.Photon.EventData Event(Op op, params object[] args)
		{
			return new ExitGames.Client.Photon.EventData { Code = (byte)op, Parameters = new Dictionary<byte, object> { { Key.Args, args } } };
		}

		/// <summary>The item IDs a store of this type sells, from the StoreList table.</summary>
		string[] StoreItems(int type)
		{
			YuanRow row = Row("StoreList", "StoreType", type.ToString());
			return row == null ? new string[0] : row["Items"].YuanColumnText.Split(';');
		}

		/// <summary>A boss's health after a hit; it starts from the BossHP of its Activity row (by id; others the first row's).</summary>
		int HitBoss(string boss, int damage)
		{
			int hp;
			if (!bossHP.TryGetValue(boss, out hp)) hp = I((Row("Activity", "id", boss) ?? Tables["Activity"].Rows[0])["BossHP"].YuanColumnText);
			return bossHP[boss] = Math.Max(0, hp - damage);
		}
	}
}
