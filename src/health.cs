/*
 * Drains HP and MP over fixed steps, mirrors them in two UI bars and triggers the game over. Each
 * FixedUpdate clamps both stats to their maxima and advances two step counters. When a counter
 * reaches its threshold, the stat loses one point and its bar is resized. Once HP is at or below
 * zero while actions are unlocked, it calls gameover.GameOver on this same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class health : MonoBehaviour
{
    public static int currentHP;
    public static int maximumHP;
    public static float pauseHP;

    public static int currentMP;
    public static int maximumMP;
    public static float pauseMP;

    public static int drop;

    public static bool StatsCanDrop;

    public static GameObject go_sprite_hunger;
    public static GameObject go_sprite_hygiene;
    public static Image ui_healthBar;
    public static Image hunger;
    public static Image hygiene;
    public Sprite sprite_hunger;
    public Sprite sprite_hygiene;

    // Start is called before the first frame update
    void Start()
    {
        currentHP = 170;
        maximumHP = 170;
        pauseHP = 1f;

        currentMP = 170;
        maximumMP = 170;
        pauseMP = 1f;

        movement.lockedAction = false;
        StatsCanDrop = true;

        ui_healthBar = GameObject.Find("/UI/UI_healthBar/ui_healthbar_yela").GetComponent<Image>();
        hunger = GameObject.Find("/UI/hunger_canvas/sprite_hunger").GetComponent<Image>();
        hygiene = GameObject.Find("/UI/hygiene_canvas/sprite_hygiene").GetComponent<Image>();
    }

    void FixedUpdate()
    {
        // This clamp is what bounds inventory.Use, which adds HP and MP without checking the
        // maximum.
        if (currentHP > maximumHP)
        {
            currentHP = maximumHP;
        }

        if (currentMP > maximumMP)
        {
            currentMP = maximumMP;
        }

        if (StatsCanDrop)
        {
            // Both counters grow by one per fixed step and are reset to 0 when their stat loses a
            // point.
            pauseHP += 1;
            pauseMP += 1;


            // RZS
            if (currentMP <= 0)
            {
                // drop is the number of fixed steps per HP point lost. Once MP is at zero or
                // below, it is 12 in season 1 and 7 otherwise.
                if (seasons.currentSeason == 1)
                {
                    drop = 12;
                }
                else
                {
                    drop = 7;
                }
            }
            else
            {
                if (seasons.currentSeason == 1)
                {
                    // With MP left, drop is 35 in season 1 and 28 otherwise. For example, at a
                    // 0.02 s fixed step, 170 HP in season 1 lasts 170 × 35 = 5950 steps, about 119
                    // s.
                    drop = 35;
                }
                else
                {
                    drop = 28;
                }
            }


            // HP
            if (pauseHP >= drop)
            {
                currentHP -= 1;
                go_sprite_hunger = GameObject.Find("/UI/hunger_canvas/sprite_hunger");
                RectTransform rectTransf_sprite_hunger = go_sprite_hunger.GetComponent<RectTransform>();
                    Image sr_sprite_hunger = go_sprite_hunger.GetComponent<Image>();
                if (currentHP >= 0)
                {
                    // The hunger bar's width equals HP, so full health is 170 units wide; its tint
                    // switches to the green-only color once MP is exhausted.
                    rectTransf_sprite_hunger.sizeDelta = new Vector2(currentHP, 15);
                    if (currentMP > 0)
                    {
                        sr_sprite_hunger.color = new Color(255, 255, 255);
                    }
                    else
                    {   
                        sr_sprite_hunger.color = new Color(0, 255, 0);
                    }
                }
                pauseHP = 0;
            }


            //MP
            if (pauseMP >= 12)
            {
                // MP drops one point every 12 fixed steps in every season, so 170 MP lasts 2040
                // steps. A drop below zero is set back to 0 without touching the bar.
                currentMP -= 1;
                go_sprite_hygiene = GameObject.Find("/UI/hygiene_canvas/sprite_hygiene");
                RectTransform rectTransf_sprite_hygiene = go_sprite_hygiene.GetComponent<RectTransform>();
                if (currentMP >= 0)
                {
                    rectTransf_sprite_hygiene.sizeDelta = new Vector2(currentMP, 15);
                }
                else
                {
                    currentMP = 0;
                }
                pauseMP = 0;
            }        
        }

        // While the inventory is open, lockedAction is true, so a death in that state waits until
        // the inventory is closed.
        if (movement.lockedAction == false && currentHP <= 0)
        {
            GetComponent<gameover>().GameOver();
        }
    }
}
