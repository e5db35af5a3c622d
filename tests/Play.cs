using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game in this process, from the Menu scene as example/ builds it, with no saved progress but the
// test's own. The engine's log is kept; a script's exception in it fails the test.
public abstract class Play : IDisposable
{
    /// <summary>
    /// Receives the standard error stream, where the stubs write lines such as the Ads and
    /// Analytics ones.
    /// </summary>
    protected readonly StringWriter log = new StringWriter();

    static Play()
    {
        // One prefs file for each process, so that separate test runs never share saved progress.
        // Tests share static state, so they are never run in parallel.
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "dress-shop-tests-" + Environment.ProcessId, "prefs.txt"));
        Scenes.Register();
    }

    protected Play()
    {
        // Each test starts in English, since RuleTests switches the UI culture.
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Console.SetError(log);
        // Clears all static game state and prefs left over from the previous test.
        GameData.ResetData();
        PlayerPrefs.DeleteAll();
        GameData.initiated = false;
        GameData.RetryLevel = false;
        GameData.GameActive = false;
        AdvertisementManager.preloading = false;
    }

    /// <summary>
    /// Any exception text in the engine's log fails the test on disposal.
    /// </summary>
    public void Dispose() => Assert.DoesNotContain("Exception", log.ToString());

    // Opens the menu with this saved progress: key, value, key, value...
    protected static void Start(params object[] saved)
    {
        // Saves the default progress first so that every key exists; the given pairs then
        // overwrite theirs. With nothing given, the prefs stay empty.
        if (saved.Length > 0) GameData.SaveData();
        // An odd number of arguments throws here.
        for (int i = 0; i < saved.Length; i += 2) PlayerPrefs.SetInt((string)saved[i], (int)saved[i + 1]);
        Host.Open("Menu");
    }

    protected static void Do(params string[] commands)
    {
        // Every command must print nothing; an unknown command or a missing target returns text
        // and fails.
        foreach (string command in commands) Assert.Equal("", Commands.Run(command));
    }

    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected static string SpriteOf(GameObject go) => go.GetComponent<SpriteRenderer>().sprite.name;

    // Every active object of that name in the scene, children among them.
    protected static GameObject[] All(string name) => Commands.Objects().Select(o => o.go).Where(go => go.name == name).ToArray();

    protected static void WaitFor(Func<bool> condition, float seconds)
    {
        // Counts game time frame by frame. The condition is checked before the first frame, so a
        // condition that already holds costs no time.
        for (float t = 0f; !condition(); t += Time.deltaTime)
        {
            Assert.True(t < seconds, "waited " + seconds + " s in vain");
            Host.Frame();
        }
    }

    // Plays as a player would: whenever a customer waits, taps what her bubble asks for.
    protected static void Serve(Func<bool> until, float seconds, GameObject only = null)
    {
        // Every half second of game time, each waiting customer gets an answer.
        for (float t = 0f; !until(); t += 0.5f)
        {
            Assert.True(t < seconds, "served " + seconds + " s in vain");
            foreach (GameObject go in GameManager.Instance.allCustomers.Where(c => only == null || c == only).ToList()) Answer(go);
            Host.Wait(0.5f);
        }
    }

    static void Answer(GameObject go)
    {
        Customer customer = go.GetComponent<Customer>();
        GameObject bubble = go.transform.Find("Want").gameObject;
        // Customers who have left or are still walking are not answered.
        if (!customer.active || customer.status == Customer.StatusActions.walking) return;
        if (customer.status == Customer.StatusActions.waiting && !customer.isWaiterAttached)
        {
            Host.Tap(go);
        }
        else if (bubble.activeInHierarchy && (customer.isWaiting || customer.status == Customer.StatusActions.waiting))
        {
            string wish = SpriteOf(bubble);
            GameObject room = All("Room(Clone)").FirstOrDefault(r => r.GetComponent<Room>().available);
            if (wish == "want_desk") Host.Tap(GameManager.Instance.desk);
            else if (wish != "want_room") Host.Tap(GameManager.Instance.allBuyObjects[int.Parse(wish.Substring("dress_".Length))]);
            else if (room) Host.Tap(room);
        }
    }

    // The day-1 tutorial as the README plays it, from the menu to the result screen.
    protected const string TutorialDay = "click Play\nwait 8\ntap Customer\nwait 4\ntap Dress 0\nwait 9\ntap Room\nwait 12\ntap Dress 1\nwait 16\ntap Desk\nwait 16";

    protected static string NewPrefs() => Path.Combine(Directory.CreateTempSubdirectory("dress-shop-tests-").FullName, "prefs.txt");

    // Runs the program as a user starts it, with these commands typed in; returns what it printed and logged.
    protected static (string screen, string log) RunGame(string prefs, string commands, string language = "en_US.UTF-8")
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.Environment["UNITY_PLAYERPREFS"] = prefs;
        // Both variables are set so that either one the program reads gives this language.
        start.Environment["LANG"] = start.Environment["LC_ALL"] = language;
        using Process game = Process.Start(start);
        // Both streams are read before anything is written, so a full pipe cannot block the game
        // while it waits.
        var screen = game.StandardOutput.ReadToEndAsync();
        var errors = game.StandardError.ReadToEndAsync();
        // The "quit" line at the end makes the game exit once the commands have run.
        game.StandardInput.Write(commands + "\nquit\n");
        game.StandardInput.Close();
        // A game still running after 60 s fails the test.
        Assert.True(game.WaitForExit(60000));
        return (screen.Result, errors.Result);
    }
}
