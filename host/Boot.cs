// The start's boot: the server stand-in, the login scene, then frames until the game's own code has
// logged in, selected the first character, loaded "Loading 1" and the map, spawned the player and
// started the main UI. Shared with the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Boot
{
    public const string Address = "127.0.0.1:5055";
    public static GameServer.Server Server;
    /// <summary>The boot steps reached, in order.</summary>
    public static readonly List<string> Steps = new List<string>();
    static string step = "start";
    static Action<string> report = Console.WriteLine;

    /// <summary>Runs the boot; returns true when the main UI started (or, loginOnly, the login ended) within maxFrames.</summary>
    public static bool Run(int maxFrames = 3000, Action<string> reporter = null, bool loginOnly = false)
    {
        if (reporter != null) report = reporter;
        Steps.Clear();
        UnityEngine.Player.OnException = (e, mb) => report("exception at '" + step + "': " + e.GetType().Name + ": " + e.Message + " in " + (mb ? mb.GetType().Name : "?"));
        PlayerPrefs.SetString("InAppServerIP", Address);
        Server = GameServer.Server.Start(Address);
        Reached("server up");
        Scene.Install();
        UnityEngine.Player.Levels = new List<string> { "Login-1", "Loading 1" };
        Application.LoadLevel("Login-1");
        UnityEngine.Player.Frame();
        var account = Server.Tables["Account"].Rows[0];
        BtnManager.my.userID = account["userId"].YuanColumnText;
        BtnManager.my.password = account["password"].YuanColumnText;
        step = "log in";
        if (!Until(() => BtnManager.passID != string.Empty && Object.FindObjectOfType(typeof(BtnPlayer)) != null, maxFrames)) return false;
        Reached("logged in");
        if (loginOnly) return true; // stops at the character list (tests of the selection)
        step = "select character";
        var select = (SongSelect)Object.FindObjectOfType(typeof(SongSelect));
        select.SendMessage("StartGame");
        // A character bound to another device asks to bind this one; the player confirms.
        if (!Until(() => Application.loadedLevelName != "Login-1" || select.war.warningAllEnterClose.gameObject.activeSelf, maxFrames)) return false;
        if (Application.loadedLevelName == "Login-1") select.war.warningAllEnterClose.btnEnter.SendMessage("OnClick");
        if (!Until(() => Application.loadedLevelName == "Loading 1", maxFrames)) return false;
        Reached("character selected");
        step = "load level";
        if (!Until(() => Application.loadedLevelName.StartsWith("Map"), maxFrames)) return false;
        Reached("level loaded: " + Application.loadedLevelName);
        step = "spawn player";
        if (!Until(() => PlayerStatus.MainCharacter, maxFrames)) return false;
        Reached("player spawned");
        step = "start main UI";
        var ui = (UIControl)Object.FindObjectOfType(typeof(UIControl));
        if (!Until(() => UnityEngine.Player.CoroutinesOf(ui) == 0, maxFrames)) return false;
        Reached("main UI started");
        step = "play";
        return true;
    }

    static void Reached(string s)
    {
        Steps.Add(s);
        report(s);
    }

    /// <summary>Runs frames until the condition holds; reports the step that did not finish.</summary>
    public static bool Until(Func<bool> done, int maxFrames)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (done()) return true;
            UnityEngine.Player.Frame();
        }
        if (done()) return true;
        report("failed at '" + step + "': not done after " + maxFrames + " frames");
        return false;
    }
}
