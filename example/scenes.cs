/*
 * Registers a builder for each of the two scenes with SceneManager, and BuildGame lays out the
 * game scene's object tree: the player with its scripts and placeholder assets, its children,
 * scenery, sound objects, the shop interior and the UI. Make turns each path into objects and
 * creates missing parents on the way, so every path the scripts and tests look up exists. Objects
 * that start hidden get a y scale of 0, which the tests compare with 1 for shown.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What Unity's scene files hold: the objects that the scripts look up, their components and the
/// starting values. Both scenes are registered so that LoadScene builds them by name.
/// </summary>
public static class scenes
{
    /// <summary>
    /// The scene name the host and the tests pass to LoadScene to start the game.
    /// </summary>
    public const string game = "game";

    /// <summary>
    /// Must run before the first LoadScene; AddScene replaces a builder by name, so each test
    /// calling it again changes nothing.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("titleScreen", () => Make("/startButton", typeof(sceneManager)));
        SceneManager.AddScene(game, BuildGame);
    }

    static void BuildGame()
    {
        Vector3 hidden = new Vector3(1f, 0f, 1f);
        // Engine calls Start, FixedUpdate and Update on behaviours in the order they were added,
        // so the game scripts run in this listed order each frame.
        GameObject player = Make("/Player", typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource),
            typeof(movement), typeof(textBox), typeof(skinChange), typeof(shop), typeof(inventory), typeof(inputs),
            typeof(health), typeof(gameover), typeof(money), typeof(time), typeof(seasons));
        // By the house, between the shop's and the door's prompts.
        player.transform.position = new Vector3(-1f, -0.909f, -3.179f);
        // The fields set in Unity's inspector get named blank placeholders.
        foreach (Component script in new Component[] { player.GetComponent<health>(), player.GetComponent<seasons>(), player.GetComponent<skinChange>(), player.GetComponent<shop>() })
            foreach (FieldInfo field in script.GetType().GetFields())
                if (field.FieldType == typeof(Sprite)) field.SetValue(script, new Sprite { name = field.Name });
                else if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
        // The placeholder loop has already run, so the summer sprites read from this component
        // below are objects the tests can compare by reference.
        seasons look = player.GetComponent<seasons>();
        // Must follow the placeholder loop, which is what gives houseBackgroundMusic a value; Play
        // then prints that clip's name.
        player.GetComponent<AudioSource>().clip = player.GetComponent<shop>().houseBackgroundMusic;
        Make("/Player/Crasse", typeof(SpriteRenderer), typeof(Animator));
        // The bag starts hidden; opening it sets the y scale to 1, as InventoryTests check.
        Make("/Player/UI_inventory", typeof(RectTransform)).transform.localScale = hidden;
        Make("/Player/UI_inventory/cursor/Image", typeof(RectTransform));
        Make("/Player/UI_inventory/soap_in_bag/Text", typeof(RectTransform), typeof(Text));
        Make("/Player/UI_inventory/beer_in_bag/Text", typeof(RectTransform), typeof(Text));

        Scenery("/layer1", look.spr_layer1_summer);
        Scenery("/layer2", null);
        Scenery("/layer3", look.spr_layer3_summer);
        Scenery("/tree1", look.tree_summer);
        Scenery("/tree2", look.tree_summer);
        Scenery("/tree3", look.tree_summer);
        Scenery("/house_left", look.house_left_summer);
        Make("/blackScreen", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        Make("/doorOpened").transform.localScale = hidden;
        Make("/container_textBox/goShopping").transform.localScale = hidden;
        Make("/container_textBox/enterDoor").transform.localScale = hidden;
        // These get no clip, so Play prints the object's own name, such as sound: sfx_pop.
        foreach (string sound in new[] { "/sfx_doorOpen", "/sfx_doorClose", "/sfx_yela", "/sfx_yelaEnBedaine", "/sfx_pouet", "/sfx_pop",
                                         "/shopping/inside/sfx_use", "/shopping/inside/sfx_noMoney", "/shopping/inside/sfx_buy" })
            Make(sound, typeof(AudioSource));

        Make("/shopping/inside/player_idle", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = player.GetComponent<skinChange>().yelaShop;
        Make("/shopping/inside/player_idle_crasse", typeof(SpriteRenderer));
        Make("/shopping/inside/shopCursor");
        Make("/shopping/inside/soap_in_bag/Text", typeof(RectTransform), typeof(Text)).transform.localScale = hidden;
        Make("/shopping/inside/beer_in_bag/Text", typeof(RectTransform), typeof(Text)).transform.localScale = hidden;

        Make("/UI/money_canvas/money_text", typeof(RectTransform), typeof(Text));
        Make("/UI/UI_healthBar/ui_healthbar_yela", typeof(RectTransform), typeof(Image)).GetComponent<Image>().sprite = player.GetComponent<skinChange>().ui_yela;
        // Both bars start 170 wide, the starting stat of 170, and HealthTests see the width drop
        // to 169 along with the stat.
        Make("/UI/hunger_canvas/sprite_hunger", typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>().sizeDelta = new Vector2(170, 15);
        Make("/UI/hygiene_canvas/sprite_hygiene", typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>().sizeDelta = new Vector2(170, 15);
        Make("/UI/day_canvas/day_text", typeof(RectTransform), typeof(Text));
        Make("/UI/day_canvas/year_text", typeof(RectTransform), typeof(Text));
        Make("/UI/Canvas (1)/Image", typeof(RectTransform), typeof(Image));
        Make("/UI/gameinfo/Image", typeof(RectTransform), typeof(Image));
        // This text is written once, from time's static values; CalendarTests see it show 355
        // after the January rise.
        Make("/UI/gameinfo_canvas/text", typeof(RectTransform), typeof(Text)).GetComponent<Text>().text =
            "Monthly B.S money gained : " + time.monthlyBS + " $\nMonthly Apartment cost  : " + time.monthlyCost + " $";
    }

    static void Scenery(string path, Sprite sprite) => Make(path, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = sprite;

    // Makes the object at a path, and the parents that are not there yet.
    static GameObject Make(string path, params Type[] components)
    {
        // For /Player the slash is at 0, so the object stays a root; deeper paths get a parent.
        int slash = path.LastIndexOf('/');
        GameObject made = new GameObject(path.Substring(slash + 1), components);
        // For /Player/UI_inventory/cursor/Image, cursor is missing, so it is made with no
        // components under the existing UI_inventory; Find takes the first match, so a repeated
        // name would attach to the first object made.
        if (slash > 0) made.transform.parent = (GameObject.Find(path.Substring(0, slash)) ?? Make(path.Substring(0, slash))).transform;
        return made;
    }
}
