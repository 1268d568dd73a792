using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does what Unity would do at start: builds the scenes, runs the frame loop and turns typed
// commands into keys, then prints one line of what the screen shows after each command.
scenes.Register();
SceneManager.LoadScene("titleScreen");
Engine.Frame();
Console.WriteLine(Screen());
for (string line; (line = Console.ReadLine()) != null;)
{
    if (!Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
        Console.WriteLine("usage: KEY [FRAMES] (a d left right up down w s z return space escape), wait FRAMES, or click on the title screen");
    Console.WriteLine(Screen());
}

static bool Command(string[] words)
{
    int frames = 1;
    if (words.Length == 0 || words.Length > 2 || words.Length == 2 && (!int.TryParse(words[1], out frames) || frames < 0)) return false;
    if (words[0] == "click")
    {
        GameObject button = GameObject.Find("/startButton");
        if (button == null || words.Length > 1) return false;
        button.GetComponent<sceneManager>().LoadScene(scenes.game);
        // The scene is loaded at the end of this frame and starts on the next.
        frames = 2;
    }
    else if (words[0] != "wait" || words.Length == 1)
    {
        try { Input.SetKeys(words[0]); }
        catch (ArgumentException) { return false; }
    }
    for (int i = 0; i < frames; i++) Engine.Frame();
    Input.SetKeys();
    return true;
}

static string Screen()
{
    GameObject player = GameObject.Find("/Player");
    if (player == null) return SceneManager.GetActiveScene().name + ": type click to start";
    return SceneManager.GetActiveScene().name + ": x " + player.transform.position.x.ToString("0.00")
        + ", HP " + health.currentHP + ", MP " + health.currentMP
        + ", money " + GameObject.Find("/UI/money_canvas/money_text").GetComponent<Text>().text
        + ", " + GameObject.Find("/UI/day_canvas/day_text").GetComponent<Text>().text
        + ", " + GameObject.Find("/UI/day_canvas/year_text").GetComponent<Text>().text
        + ", soap " + inventory.nb_soap + ", beer " + inventory.nb_beer
        + ", bag " + (inventory.isOpen ? "open" : "closed") + ", in shop " + (player.GetComponent<shop>().inShop ? "yes" : "no")
        + ", look " + (player.GetComponent<Animator>().GetBool("enBedaine") ? "enBedaine" : "normal")
        + ", " + (seasons.currentSeason == 1 ? "summer" : "winter");
}
