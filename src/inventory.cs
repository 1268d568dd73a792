/*
 * Holds the soap and beer counts and runs a two-slot menu that spends them on MP and HP. The
 * Escape key in inputs toggles the menu through ShowInventory and HideInventory. These scale the
 * panel open or flat and set movement.lockedAction, so walking stops. While isOpen, Update
 * refreshes the counts, moves a clamped selection, places the cursor and calls Use on a confirm
 * key. Use changes health's static stats and leaves the cap to health.FixedUpdate.
 */
using UnityEngine;

public class inventory : MonoBehaviour
{
    /// <summary>
    /// inputs reads this to decide whether to show or hide. Start resets it because static fields
    /// keep their values across scene loads.
    /// </summary>
    public static bool isOpen = false;

    public static GameObject UI_inventory;
    public static RectTransform UI_inventory_rt;

    public static int nb_soap = 0;

    /// <summary>
    /// 1 selects soap and 2 selects beer.
    /// </summary>
    public static int inventory_selection = 1;

    public RectTransform inventory_cursor;

    public RectTransform inventory_cursor_rt;

    public static GameObject sfx_use;
    public static GameObject sfx_noMoney;
    private AudioSource soundEffect;

    public static int nb_beer = 0;

    // inventory's UI texts
    private UnityEngine.UI.Text soap_in_bag;
    private RectTransform soap_in_bag_pos;

    private UnityEngine.UI.Text beer_in_bag;
    private RectTransform beer_in_bag_pos;

    // Start is called before the first frame update
    void Start()
    {
        isOpen = false;
        inventory_cursor = GameObject.Find("/Player/UI_inventory/cursor/Image").GetComponent<RectTransform>();
        inventory_cursor_rt = inventory_cursor.GetComponent<RectTransform>();

        soap_in_bag = GameObject.Find("/Player/UI_inventory/soap_in_bag/Text").GetComponent<UnityEngine.UI.Text>();
        soap_in_bag_pos = GameObject.Find("/Player/UI_inventory/soap_in_bag/Text").GetComponent<RectTransform>();

        beer_in_bag = GameObject.Find("/Player/UI_inventory/beer_in_bag/Text").GetComponent<UnityEngine.UI.Text>();
        beer_in_bag_pos = GameObject.Find("/Player/UI_inventory/beer_in_bag/Text").GetComponent<RectTransform>();

    }

    // Update is called once per frame
    void Update()
    {
        // All key handling below runs only while the menu is open, so these keys do nothing here
        // during normal play.
        if (isOpen)
        {
            soap_in_bag.text = "In Bag : " + nb_soap;
            beer_in_bag.text = "In Bag : " + nb_beer;

            if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
            {
                inventory_selection--;
            }

            if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
            {
                inventory_selection++;
            }

            // The clamp comes after the key changes, so pressing up on slot 1 or down on slot 2
            // leaves the selection where it is.
            if (inventory_selection < 1)
            {
                inventory_selection = 1;
            }

            if (inventory_selection > 2)
            {
                inventory_selection = 2;
            }

            if (inventory_selection <= 1)
            {
                inventory_cursor.anchoredPosition = new Vector2(-433, -251);
            }
            else if (inventory_selection >= 2)
            {
                inventory_cursor.anchoredPosition = new Vector2(-433, -388);
            }

            // GetKeyDown is true only on the frame a key is pressed, so each press spends at most
            // one item.
            if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown("z") || Input.GetKeyDown(KeyCode.Space)))
            {
                if (inventory_selection == 1)
                {
                    Use(1);
                }
                if (inventory_selection == 2)
                {
                    Use(2);
                }
            }
        }
    }

    public void ShowInventory()
    {
        // Opening is refused while actions are locked, for example after GameOver has locked them.
        if (movement.lockedAction == false)
        {
            isOpen = true;
            inventory_selection = 1;
            UI_inventory = GameObject.Find("/Player/UI_inventory");
            UI_inventory_rt = UI_inventory.GetComponent<RectTransform>();
            UI_inventory_rt.localScale = new Vector3(1f, 1f, 1f);
            movement.lockedAction = true;
        }
    }

    public void HideInventory()
    {
        // Closing always clears lockedAction, whatever had set it.
        isOpen = false;
        UI_inventory = GameObject.Find("/Player/UI_inventory");
        UI_inventory_rt = UI_inventory.GetComponent<RectTransform>();
        UI_inventory_rt.localScale = new Vector3(1f, 0f, 1f);
        movement.lockedAction = false;
    }

    public void Use(int item)
    {
        if (item == 1)
        {
            if (nb_soap > 0)
            {
                sfx_use = GameObject.Find("/shopping/inside/sfx_use");
                soundEffect = sfx_use.GetComponent<AudioSource>();
                soundEffect.PlayDelayed(0f);
                // Soap adds 12 MP and beer adds 35 HP. A value above the 170 maximum is cut back
                // on health's next fixed step.
                health.currentMP += 12;
                nb_soap -= 1;
            }
            else
            {
                // With no soap left, the noMoney sound plays and nothing is spent; beer follows
                // the same rule.
                sfx_noMoney = GameObject.Find("/shopping/inside/sfx_noMoney");
                soundEffect = sfx_noMoney.GetComponent<AudioSource>();
                soundEffect.PlayDelayed(0f);
            }
        }

        else if (item == 2)
        {
            if (nb_beer > 0)
            {
                sfx_use = GameObject.Find("/shopping/inside/sfx_use");
                soundEffect = sfx_use.GetComponent<AudioSource>();
                soundEffect.PlayDelayed(0f);
                health.currentHP += 35;
                nb_beer -= 1;
            }
            else
            {
                sfx_noMoney = GameObject.Find("/shopping/inside/sfx_noMoney");
                soundEffect = sfx_noMoney.GetComponent<AudioSource>();
                soundEffect.PlayDelayed(0f);
            }
        }
    }
}
