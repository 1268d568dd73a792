/*
 * Swaps the background, tree and left-house sprites between two sets, plays a sound and stores the
 * season in currentSeason. health reads that value to set how fast HP drains.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class seasons : MonoBehaviour
{
    // 1: summer
    // 2: winter
    public static int currentSeason = 1;

    public Sprite spr_layer1_winter;
    public Sprite spr_layer1_summer;

    public Sprite spr_layer3_winter;
    public Sprite spr_layer3_summer;

    public Sprite tree_winter;
    public Sprite tree_summer;

    public Sprite house_left_winter;
    public Sprite house_left_summer;

    /// <summary>
    /// Only the exact string "summer" selects season 1; any other value, null included, selects 2
    /// and the winter sprites.
    /// </summary>
    public void ChangeSeason(string season)
    {
        GameObject.Find("/sfx_pop").GetComponent<AudioSource>().PlayDelayed(0f);

        GameObject go_layer1 = GameObject.Find("/layer1");
        GameObject go_layer3 = GameObject.Find("/layer3");
        GameObject go_house_left = GameObject.Find("/house_left");
        GameObject go_tree1 = GameObject.Find("/tree1");
        GameObject go_tree2 = GameObject.Find("/tree2");
        GameObject go_tree3 = GameObject.Find("/tree3");

        SpriteRenderer sr_layer1 = go_layer1.GetComponent<SpriteRenderer>();
        SpriteRenderer sr_layer3 = go_layer3.GetComponent<SpriteRenderer>();
        SpriteRenderer sr_house_left = go_house_left.GetComponent<SpriteRenderer>();

        SpriteRenderer sr_tree1 = go_tree1.GetComponent<SpriteRenderer>();
        SpriteRenderer sr_tree2 = go_tree2.GetComponent<SpriteRenderer>();
        SpriteRenderer sr_tree3 = go_tree3.GetComponent<SpriteRenderer>();

        if (season == "summer")
        {
            currentSeason = 1;
            sr_layer1.sprite = spr_layer1_summer;
            sr_layer3.sprite = spr_layer3_summer;

            // All three trees share one sprite per season.
            sr_tree1.sprite = tree_summer;
            sr_tree2.sprite = tree_summer;
            sr_tree3.sprite = tree_summer;

            sr_house_left.sprite = house_left_summer;
        }
        else
        {
            // Season 2 drains HP faster in health: one point every 28 fixed steps instead of 35
            // while MP remains, and every 7 instead of 12 once MP is gone.
            currentSeason = 2;
            sr_layer1.sprite = spr_layer1_winter;
            sr_layer3.sprite = spr_layer3_winter;

            sr_tree1.sprite = tree_winter;
            sr_tree2.sprite = tree_winter;
            sr_tree3.sprite = tree_winter;

            sr_house_left.sprite = house_left_winter;
        }
    }
}
