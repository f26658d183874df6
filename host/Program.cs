// The start: plays the Unity player's part for this game (see README): boots, then reads a
// player's commands from standard input, one a line.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    public static int Main(string[] args)
    {
        Boot.Run();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == string.Empty) continue;
            if (line == "quit") break;
            try { Console.WriteLine(Commands.Run(line)); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
        return 0;
    }
}

/// <summary>The commands through which a user acts as a player would.</summary>
public static class Commands
{
    static readonly Assembly Game = typeof(AllResources).Assembly;

    public static string Run(string line)
    {
        var parts = line.Split(new[] { ' ' }, 2);
        string rest = parts.Length > 1 ? parts[1].Trim() : string.Empty;
        switch (parts[0])
        {
            case "add":
                var types = rest.Split(' ').Where(s => s != string.Empty).Select(TypeOf).ToArray();
                var go = Scene.Make(types[0].Name, null, types);
                foreach (var c in go.GetComponents<Component>()) if (c.GetType().Assembly == Game) Scene.Wire(c, 2);
                Scene.WakeAll();
                return "added " + go.name;
            case "send":
                var a = rest.Split(new[] { ' ' }, 3);
                var target = Target(a[0]);
                // An argument "@name" is the object of that name (a drop hands on the dragged object);
                // "=Type.member..." the value a show of that path reads (a button's row).
                if (a.Length > 2) target.SendMessage(a[1], a[2].StartsWith("@") ? GameObject.Find(a[2].Substring(1)) : a[2].StartsWith("=") ? Eval(a[2].Substring(1)) : Arg(target, a[1], a[2])); else target.SendMessage(a[1]);
                UnityEngine.Player.Frame();
                return "sent " + a[1];
            case "set":
                var s = rest.Split(new[] { ' ' }, 2);
                var dot = s[0].IndexOf('.');
                var type = TypeOf(s[0].Substring(0, dot).Split('@')[0]);
                // Input.<axis> 0.5 or Input.<key> true: what a player's hand does on the stick or keyboard.
                if (type == typeof(Input))
                {
                    string v0 = s.Length > 1 ? s[1] : "true", n0 = s[0].Substring(dot + 1);
                    if (bool.TryParse(v0, out bool down)) Input.SetKey(n0, down); else Input.SetAxis(n0, float.Parse(v0));
                    return "set " + s[0];
                }
                // A player reaches the public fields of the game's objects only.
                var m = type.GetMember(s[0].Substring(dot + 1), BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).First();
                var mt = m is FieldInfo fi ? fi.FieldType : ((PropertyInfo)m).PropertyType;
                object value = mt.IsEnum ? Enum.Parse(mt, s[1]) : Convert.ChangeType(s.Length > 1 ? s[1] : string.Empty, mt);
                if (m is FieldInfo f) f.SetValue(f.IsStatic ? null : Target(s[0].Substring(0, dot)), value);
                else ((PropertyInfo)m).SetValue(((PropertyInfo)m).GetMethod.IsStatic ? null : Target(s[0].Substring(0, dot)), value);
                return "set " + s[0];
            case "show":
                return Show(rest);
            case "server": // `server down` / `server up`: this machine's game server stops or comes back
                if (rest == "down") ExitGames.Client.Photon.LocalPhotonServers.Unregister(Boot.Address);
                else ExitGames.Client.Photon.LocalPhotonServers.Register(Boot.Address, Boot.Server);
                return "server " + rest;
            case "other": // `other Op arg...`: the other player asks the server (PlayerInMap: he comes in, his figure and his minimap cell too); what he hears since is printed
                var o = rest.Split(' ');
                other ??= new OtherPlayer();
                int heard = other.Events.Count;
                if (o[0] == "PlayerInMap") other.Enter(o[1]); else other.Send(Enum.Parse<GameServer.Op>(o[0]), o.Skip(1).Select(Value).ToArray());
                UnityEngine.Player.Frame();
                other.Peer.Service();
                return (other.Refused ?? "sent " + o[0]) + string.Concat(other.Events.Skip(heard).Select(e => "\nheard: " + string.Join(", ", e)));
            case "frames":
                int n = int.Parse(rest);
                for (int i = 0; i < n; i++) UnityEngine.Player.Frame();
                return n + " frames";
        }
        return "unknown command: " + parts[0];
    }

    static OtherPlayer other;

    // An argument as the other player's client sends it: a number, a float (1.5f), true/false, or a text ("10001" quoted when it looks like a number).
    static object Value(string text) =>
        text.StartsWith("\"") ? text.Trim('"') : int.TryParse(text, out int i) ? i : text.EndsWith("f") && float.TryParse(text.TrimEnd('f'), out float x) ? x : bool.TryParse(text, out bool b) ? b : text;

    static Type TypeOf(string name) =>
        Game.GetType(name) ?? typeof(GameObject).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name)
        ?? throw new ArgumentException("no type " + name);

    /// <summary>Type or Type@name: the live component of that type, on the object of that name when one is given.</summary>
    static Component Target(string spec)
    {
        var at = spec.Split('@');
        return at.Length < 2 ? Live(TypeOf(at[0])) : GameObject.Find(at[1])?.GetComponent(TypeOf(at[0])) ?? throw new ArgumentException("no live " + spec);
    }

    // The argument of a message whose receiver takes a number (a button handing on its index) is that number;
    // one that takes numbers (a buff's or a blow's values: attacker, kind, value, time) has them comma-separated.
    static object Arg(Component target, string method, string text)
    {
        var p = target.GetComponents<Component>().SelectMany(c => c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            .Where(m => m.Name == method && m.GetParameters().Length == 1).Select(m => m.GetParameters()[0].ParameterType).FirstOrDefault();
        return p == typeof(int[]) ? text.Split(',').Select(int.Parse).ToArray() : p != null && p.IsPrimitive ? Convert.ChangeType(text, p) : text;
    }

    static Component Live(Type t) => (Component)Object.FindObjectOfType(t) ?? throw new ArgumentException("no live " + t.Name);

    /// <summary>Type.member[.member|[index]|["key"]]...: a static member, or one of the live component of that type.</summary>
    static string Show(string path)
    {
        var cur = Eval(path);
        return cur == null ? "null" : cur is IEnumerable e && !(cur is string) ? string.Join(", ", e.Cast<object>()) : cur.ToString();
    }

    static object Eval(string path)
    {
        var tokens = System.Text.RegularExpressions.Regex.Matches(path, @"[^.\[\]]+|\[[^\]]*\]").Select(x => x.Value).ToList();
        var type = TypeOf(tokens[0].Split('@')[0]);
        object cur = null;
        var first = type.GetMember(tokens[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).First();
        bool isStatic = first is FieldInfo ff ? ff.IsStatic : first is PropertyInfo pp && pp.GetMethod.IsStatic;
        if (!isStatic) cur = Target(tokens[0]);
        cur = Member(cur, type, tokens[1]);
        foreach (var tok in tokens.Skip(2))
        {
            if (cur == null) return null;
            if (tok.StartsWith("["))
            {
                string key = tok.Substring(1, tok.Length - 2);
                object k = key.StartsWith("\"") ? key.Trim('"') : (object)int.Parse(key);
                if (cur is Array arr) cur = arr.GetValue((int)k);
                else cur = cur.GetType().GetProperties().First(p => p.GetIndexParameters().Length == 1 && p.GetIndexParameters()[0].ParameterType == k.GetType()).GetValue(cur, new[] { k });
            }
            else cur = Member(cur, cur.GetType(), tok);
        }
        return cur;
    }

    static object Member(object owner, Type type, string name)
    {
        var m = type.GetMember(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy).First();
        return m is FieldInfo f ? f.GetValue(owner) : ((PropertyInfo)m).GetValue(owner);
    }
}
