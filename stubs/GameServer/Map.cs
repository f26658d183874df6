// Stand-in for the game's server: what happens in a map. Actions, skills and monster decisions
// are passed on to every client in the map; monster and defence-ball health are kept here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public partial class Server
	{
		void HandleMap(Op op, Session s, object[] a, Reply r)
		{
			OverTimeDue();
			switch (op)
			{
			case Op.SyncAct:
				// The stats a character shows those around (29, ACT_PlaySynMax) begin with its full health, which ResetHp gives back.
				if (I(a[1]) == 29) s.MaxHP = I(((string)a[2]).Split(';')[0]);
				ToMap(s, op, a[0], a[1], a[2]);
				break;
			// A chat message (an item link "[itemID]" from the item panel) goes to the players of the map: sender, text, items, channel.
			case Op.SendMessage: ToMap(s, op, a[3], a[2], a[0], a[1]); break;
			case Op.Move: s.Position = (UnityEngine.Vector3)a[1]; break;
			case Op.UseSkill: ToMap(s, s, op, a[0], a[1], a[2], a[3], s.InstanceID); break;
			case Op.AddToMap:
				s.Position = (UnityEngine.Vector3)a[1];
				// The instance asked for where another player is in it in this map (a channel chosen), else its own; then its instance ID and the channel.
				s.Channel = Sessions.Values.Any(x => x != s && x.Map == s.Map && x.Channel == I(a[0])) ? I(a[0]) : s.InstanceID;
				r.Args = new object[] { s.InstanceID, s.Channel };
				// The others in the map learn who came, with the values PlayerInfoInit.SetBasisValue reads.
				foreach (Session o in Sessions.Values.Where(x => x != s && x.Map == s.Map && x.Row != null))
				{
					o.Peer.SendEvent(Basis(s));
					s.Peer.SendEvent(Basis(o));
				}
				break;
			case Op.SetCurHP:
				s.HP = I(a[0]);
				r.Args = new object[] { s.HP };
				// A duellist at no health loses the duel; each side learns the other's instance ID.
				if (s.Dueling && s.HP <= 0)
				{
					s.Peer.SendEvent(Event(Op.DuelLose, s.Duel.InstanceID));
					s.Duel.Peer.SendEvent(Event(Op.DuelWin, s.InstanceID));
					s.Duel.Dueling = s.Dueling = false;
				}
				break;
			// The duel's end or a new round: health back to full, as the character last showed it.
			case Op.ResetHp:
				if (s.MaxHP > 0) s.HP = s.MaxHP;
				r.Args = new object[] { s.HP };
				break;
			// A knockback (buffs 4, 5, 6, 37): it lands the buff's distance (a[2][2]) along the push (a[1]) from where the character stood, and the buff comes back.
			case Op.ForceMove:
				UnityEngine.Vector3 land = s.Position + (UnityEngine.Vector3)a[1] * ((int[])a[2])[2];
				r.Args = new object[] { new UnityEngine.Vector2(land.x, land.z), a[2] };
				break;
			// A dungeon cleared (1): the return to town asks nothing more.
			case Op.ChangeMapState: r.Args = new object[] { I(a[0]) }; break;
			// A boss point's boss died: the others in the map take the kill at their point of that ID.
			case Op.Boss2Die: ToMap(s, s, op, I(a[0])); break;
			// Leaving the map: a duel asked of or by this player and not fought is withdrawn.
			case Op.PVP1InviteRemove:
				if (s.Duel == null || s.Dueling) break;
				if (s.Duel.Duel == s) s.Duel.Duel = null;
				s.Duel = null;
				break;
			// A duel asked of the player with instance ID a[0] in this map: it is shown the asker's profession, name, level and power (a[1]).
			case Op.DuelInvite:
				Session to = Sessions.Values.FirstOrDefault(x => x != s && x.Row != null && x.Map == s.Map && x.InstanceID == I(a[0]));
				if (to == null) { r.Code = 5; r.Message = "no player " + a[0]; break; }
				to.Duel = s;
				s.Duel = to;
				to.Peer.SendEvent(Event(Op.DuelInvite, I(s.Row["ProID"].YuanColumnText), s.Row["PlayerName"].YuanColumnText, I(s.Row["PlayerLevel"].YuanColumnText), I(a[1])));
				break;
			// The answer to a duel asked (1 yes, 2 no) goes to the asker with the answerer's instance ID; a yes starts it for the answerer too, with the asker's.
			case Op.AcceptDuel:
				Session asker = s.Duel;
				if (asker == null || asker.Duel != s) { r.Code = 5; r.Message = "no duel asked"; break; }
				asker.Dueling = s.Dueling = I(a[0]) == 1;
				if (I(a[0]) == 1) r.Args = new object[] { 1, asker.InstanceID };
				asker.Peer.SendEvent(Event(Op.AcceptDuel, I(a[0]), s.InstanceID));
				break;
			// A channel is one of this map's instances.
			case Op.CanAddToInsMap: r.Args = new object[] { Sessions.Values.Any(x => x != s && x.Map == s.Map && x.Channel == I(a[0])) }; break;
			// The tower is entered at the Bosstower table's first floor: its id and level.
			case Op.TrappedTower:
				var first = Tables["Bosstower"].Rows.First();
				r.Args = new object[] { new int[] { I(first["id"].YuanColumnText), I(first["level"].YuanColumnText) } };
				break;
			case Op.TowerFloorFinish:
				TowerExp(s, r, I(a[0]));
				break;
			// A kill's experience (already doubled by a double-experience card), the monster's level, grade and players.
			case Op.AddExperience: AddExp(s, r, I(a[0])); r.Args = new object[] { I(a[0]) }; break;
			case Op.MonsterSpawnArea:
				int id = nextID++;
				monsterHP[id] = monsterMax[id] = I(a[2]);
				// The spawn point's answer: MonsterID, active, HP (or count), its own info string back, and the wave called (OnCallMonster).
				ToMap(s, op, I(a[0]), I(a[1]), new string[] { id.ToString(), "1", I(a[1]) >= 0 ? a[2].ToString() : "1", (string)a[3], a[1].ToString() });
				break;
			case Op.MonsterDecision: ToMap(s, op, a[0], a[1], a[2]); break;
			case Op.MonsterDamaged:
				int mid = I(a[0]), hp;
				if (!monsterHP.TryGetValue(mid, out hp)) break;
				hp = monsterHP[mid] = Math.Max(0, hp - I(a[1]));
				string[] info = ((string)a[2]).Split(',');
				// On death: the drop roll (0-99, a drop above 50) and the drop kind (0-2), those the blow's info carries.
				ToMap(s, op, mid, hp, a[2], info.Length > 6 ? new int[] { I(info[5]), I(info[6]) } : new int[2]);
				if (hp == 0) monsterHP.Remove(mid);
				break;
			// Health over time on a monster (a burn, a heal): monster, its buff's number, buff, value a tick, time, interval.
			case Op.MonsterBuff:
				float every = Convert.ToSingle(a[5]);
				overTime.Add(new OverTime { From = s, Monster = I(a[0]), Value = I(a[3]), Left = (int)(Convert.ToSingle(a[4]) / every) + 1, Interval = every, Next = UnityEngine.Time.time + every });
				break;
			case Op.MonsterRemove: monsterHP.Remove(I(a[0])); break;
			case Op.MonsterHate:
				// hatred >= 0 adds to a player's hate, -1 removes the player (0: everyone). Top five go back.
				Dictionary<int, int> hate;
				if (!hates.TryGetValue(I(a[0]), out hate)) hates[I(a[0])] = hate = new Dictionary<int, int>();
				if (I(a[2]) >= 0) { int h; hate.TryGetValue(I(a[1]), out h); hate[I(a[1])] = h + I(a[2]); }
				else if (I(a[1]) == 0) hate.Clear();
				else hate.Remove(I(a[1]));
				var top = hate.OrderByDescending(x => x.Value).Take(5).ToList();
				string[] who = new string[5], much = new string[5];
				for (int k = 0; k < 5; k++) { who[k] = k < top.Count ? top[k].Key.ToString() : "-999"; much[k] = k < top.Count ? top[k].Value.ToString() : "0"; }
				ToMap(s, op, I(a[0]), who, much);
				break;
			case Op.SummonSkull: int skull = nextID++; monsterHP[skull] = monsterMax[skull] = I(a[1]); break;
			case Op.BattlefieldKill:
			case Op.BattlefieldDie:
			case Op.BattlefieldGetFlag:
				// Kills score for the team; a flag taken changes hands. Everyone in the map sees the score.
				if (op == Op.BattlefieldKill) { s.Kills++; score[s.Team]++; }
				if (op == Op.BattlefieldDie) s.Deaths++;
				if (op == Op.BattlefieldGetFlag) { Flags("Red").Remove((string)a[0]); Flags("Blue").Remove((string)a[0]); Flags(s.Team).Add((string)a[0]); }
				ToMap(s, Op.BattlefieldScore, score["Red"], score["Blue"], Flags("Red").ToList(), Flags("Blue").ToList());
				break;
			case Op.BattlefieldInfo: r.Args = Tally(s); break;
			case Op.BattlefieldExit: s.Kills = s.Deaths = 0; break;
			case Op.PVPisFall: r.Args = new object[] { I(s.Row["PVPPoint"].YuanColumnText) }; break;
			case Op.ActivityPVPAdd: r.Args = new object[] { a[0] }; break;
			}
		}

		/// <summary>The battlefield of this session's map: each side's score and flags, and its players.</summary>
		object[] Tally(Session s)
		{
			var players = Sessions.Values.Where(x => x.Map == s.Map && x.Row != null).Select(x => new Dictionary<string, string> {
				{ "name", x.Row["PlayerName"].YuanColumnText }, { "teamLabel", x.Team }, { "kill", x.Kills.ToString() }, { "die", x.Deaths.ToString() },
				{ "score", x.Kills.ToString() }, { "pvpPoint", x.Row["PVPPoint"].YuanColumnText }, { "pro", x.Row["ProID"].YuanColumnText } }).ToArray();
			return new object[] { score["Red"].ToString(), score["Blue"].ToString(), Flags("Red").Count.ToString(), Flags("Blue").Count.ToString(), players.Length.ToString(), players };
		}

		/// <summary>The end: everyone in the map gets the tally and the winning side; the next battlefield starts anew.</summary>
		void EndBattlefield(Session s, string winner)
		{
			ToMap(s, Op.BattlefieldInfo, Tally(s).Append(winner).ToArray());
			bossHP.Remove("Red");
			bossHP.Remove("Blue");
			score["Red"] = score["Blue"] = 0;
			flags.Clear();
		}

		class OverTime { public Session From; public int Monster, Value, Left; public float Interval, Next; }
		readonly List<OverTime> overTime = new List<OverTime>();
		readonly Dictionary<int, int> monsterMax = new Dictionary<int, int>();

		/// <summary>The ticks of health over time that the clock (the process's one, which the frames drive) has reached: the monster's health, told to the map as a blow's would be.</summary>
		void OverTimeDue()
		{
			foreach (OverTime o in overTime.Where(x => x.Next <= UnityEngine.Time.time).ToList())
			{
				int hp;
				if (o.Left-- <= 0 || !monsterHP.TryGetValue(o.Monster, out hp)) { overTime.Remove(o); continue; }
				o.Next += o.Interval;
				hp = monsterHP[o.Monster] = Math.Min(Math.Max(0, hp + o.Value), monsterMax[o.Monster]);
				ToMap(o.From, Op.MonsterDamaged, o.Monster, hp, string.Empty, new int[2]);
				if (hp == 0) monsterHP.Remove(o.Monster);
			}
		}

		readonly Dictionary<int, Dictionary<int, int>> hates = new Dictionary<int, Dictionary<int, int>>();
		readonly Dictionary<string, int> score = new Dictionary<string, int> { { "Red", 0 }, { "Blue", 0 } };
		readonly Dictionary<string, List<string>> flags = new Dictionary<string, List<string>>();
		List<string> Flags(string team) { List<string> l; if (!flags.TryGetValue(team, out l)) flags[team] = l = new List<string>(); return l; }

		ExitGames.Client.Photon.EventData Basis(Session o)
		{
			var row = o.Row;
			object[] v = { I(row["ProID"].YuanColumnText), row["PlayerName"].YuanColumnText, row["EquipItem"].YuanColumnText,
				row["EquipItemSoul"].YuanColumnText, I(row["SkillsBranch"].YuanColumnText), row["Skill"].YuanColumnText,
				I(row["PlayerLevel"].YuanColumnText), I(row["Stamina"].YuanColumnText), I(row["Strength"].YuanColumnText),
				I(row["Agility"].YuanColumnText), I(row["Intellect"].YuanColumnText), I(row["Focus"].YuanColumnText),
				I(row["PlayerID"].YuanColumnText), o.Team, o.HP, row["SelectTitle"].YuanColumnText, row["Title"].YuanColumnText,
				row["Serving"].YuanColumnText, row["GuildName"].YuanColumnText, o.Team, row["SelectMounts"].YuanColumnText != "" ? 1 : 0,
				row["SelectMounts"].YuanColumnText, o.HP, 0, 0, I(row["Rank"].YuanColumnText), 0 };
			return new ExitGames.Client.Photon.EventData { Code = (byte)Op.AddToMap, Parameters = new System.Collections.Generic.Dictionary<byte, object> { { Key.Args, new object[] { o.InstanceID, v } } } };
		}

		/// <summary>A tower floor's experience, from the Bosstower row of that floor, added to the row, and the next floor where the table has one.</summary>
		void TowerExp(Session s, Reply r, int floor)
		{
			var row = Row("Bosstower", "id", floor.ToString());
			if (row == null) { r.Code = 5; r.Message = "no floor " + floor; return; }
			AddExp(s, r, I(row["exp"].YuanColumnText));
			r.Args = Row("Bosstower", "id", (floor + 1).ToString()) == null ? new object[] { I(row["exp"].YuanColumnText) } : new object[] { I(row["exp"].YuanColumnText), floor + 1 };
		}
	}
}
