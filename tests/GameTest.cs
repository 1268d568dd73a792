using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on the game scene that the start builds, freshly loaded, with the game's static
/// state set back to what it was before anything ran; keys and frames go through the frame loop.
/// </summary>
public abstract class GameTest
{
    static readonly (FieldInfo field, object value)[] initial = typeof(movement).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly)
        .Select(field => (field, field.GetValue(null))).ToArray();

    readonly StringWriter heard = new StringWriter();

    protected GameTest()
    {
        Input.SetKeys();
        scenes.Register();
        SceneManager.LoadScene("titleScreen"); // the last test's scene goes at the end of this frame
        Engine.Frame();
        foreach (var (field, value) in initial) field.SetValue(null, value);
        SceneManager.LoadScene(scenes.game); // built at the end of this frame, started on the next
        Engine.Frame();
        Console.SetOut(heard);
        Engine.Frame();
    }

    protected static GameObject player => GameObject.Find("/Player");

    protected string Heard => heard.ToString();

    protected static T Get<T>(string path) where T : Component => GameObject.Find(path).GetComponent<T>();

    protected static void Wait(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    protected static void Press(string key, int frames = 1)
    {
        Input.SetKeys(key);
        Wait(frames);
        Input.SetKeys();
    }

    protected static void Place(float x) => player.transform.position = new Vector3(x, -0.909f, -3.179f);

    // Puts the calendar on a day, at the start of it, without a month change pending.
    protected static void SetDate(int month, int day)
    {
        time calendar = player.GetComponent<time>();
        typeof(time).GetField("currentMonth", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, month);
        foreach (var (name, value) in new[] { ("lastMonth", month), ("currentDay", day), ("pauseTime", 0) })
            typeof(time).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(calendar, value);
    }
}
