using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through the host's side, as the example does.</summary>
public abstract class Play
{
    /// <summary>A fresh start of the program at this build index; menuScreen is the panel a level asked for.</summary>
    protected static void Load(int scene, string menuScreen = "")
    {
        GameManager.MenuScreen = menuScreen;
        GameManager.Level_Complete = GameManager.Level_Failed = false;
        Host.Start(Scenes.BuildList, scene);
    }

    /// <summary>Loads a scene as the game does, keeping PlayerPrefs and statics.</summary>
    protected static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Wait(0.02f);
    }

    /// <summary>Loads the level, taps Start at once and steps through its story to the HUD.</summary>
    protected static void Level(int scene = 1)
    {
        Load(scene);
        Wait(1.1f);
        Key(KeyCode.Return);
        Wait(2.1f);
        Key(KeyCode.Return);
        Key(KeyCode.Return);
    }

    protected static GameObject O(string name) => Host.Objects.First(o => o.name == name);
    protected static T C<T>(string name) => O(name).GetComponent<T>();
    protected static bool On(string name) => O(name).activeSelf;
    protected static string Txt(string name) => C<Text>(name).text;
    protected static float Fill(string name) => C<Image>(name).fillAmount;
    protected static void Send(string name, string method, object arg = null) => O(name).SendMessage(method, arg);
    protected static void Wait(float seconds) => Host.Wait(seconds);
    protected static void Enter(string zone, string who = "Big_Brother") => Host.Contact("OnTriggerEnter", O(zone), O(who));
    protected static void Leave(string zone) => Host.Contact("OnTriggerExit", O(zone), O("Big_Brother"));
    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static void Key(KeyCode key)
    {
        Host.Press(key);
        Host.Frame();
    }

    /// <summary>What the ads and analytics stand-ins print from here on.</summary>
    protected static StringWriter Out()
    {
        var writer = new StringWriter();
        Console.SetOut(writer);
        return writer;
    }
}
