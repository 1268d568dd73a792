/*
 * Plays the death sequence and then returns to the title screen. GameOver starts the
 * GameOverAnimation coroutine. It freezes the player and the stat drain, and hides the inventory,
 * the text box and the music. It then fades a black sprite in while the player stays drawn on top,
 * runs the dead animations and a sound, and loads "titleScreen". It writes static state owned by
 * movement, health and inventory. It relies on movement's Start having already filled the
 * animators and sprite renderers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gameover : MonoBehaviour
{
    AudioSource backgroundMusic;
    public static AudioSource audioData_pouet;
    public static GameObject sfx_pouet;
    GameObject blackscreen;
    SpriteRenderer blackscreen_sr;

    public void GameOver()
    {
        // StartCoroutine runs the coroutine synchronously up to its first yield, so lockedAction
        // is already true when this returns. health.FixedUpdate only calls GameOver while
        // lockedAction is false, so the sequence does not start again on later fixed steps.
        StartCoroutine(GameOverAnimation());
    }

    IEnumerator GameOverAnimation()
    {
        // better block les mouvements du joueur
        movement.lockedAction = true;
        // Stops the HP and MP drain in health.FixedUpdate, although its clamping still runs.
        health.StatsCanDrop = false;
        inventory.UI_inventory = GameObject.Find("/Player/UI_inventory");
        inventory.UI_inventory_rt = inventory.UI_inventory.GetComponent<RectTransform>();
        // A zero Y scale flattens the inventory panel the same way HideInventory does, but isOpen
        // keeps its current value.
        inventory.UI_inventory_rt.localScale = new Vector3(1f, 0f, 1f);
        // better effect mute son musique de fond
        backgroundMusic = GetComponent<AudioSource>();
        // The music AudioSource has to sit on the same GameObject as this component.
        backgroundMusic.mute = true;
        // better skin du joueur normal
        movement.mySpriteRenderer.flipX = false;
        movement.mySpriteRendererCrasse.flipX = false;

        GameObject.Find("/container_textBox").transform.localScale = new Vector3(0f, 0f, 0f);

        // Color is a struct, so this is a copy of tree2's tint; only its alpha changes below, and
        // the black screen keeps that tint's RGB.
        Color blackscreen_alpha = movement.tree2.GetComponent<SpriteRenderer>().color;

        //idle player
        movement.m_Animator.SetBool("isIdle", true);
        movement.m_AnimatorCrasse.SetBool("isIdle", true);
        yield return new WaitForSeconds(0.8f);

        // fondu au noir
        blackscreen = GameObject.Find("/blackScreen");
        blackscreen_sr = blackscreen.GetComponent<SpriteRenderer>();
        // With the black screen at 998 and the player at 999, the player stays visible above the
        // fade, while the grime overlay at -999 drops behind everything.
        blackscreen_sr.sortingOrder = 998;
        movement.mySpriteRenderer.sortingOrder = 999;
        movement.mySpriteRendererCrasse.sortingOrder = -999;
        blackscreen_alpha.a = 0;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);

        // Alpha climbs in 0.05 steps from 0 to 1, which is 21 values each followed by a 0.02 s
        // wait, so the fade takes about 0.42 s or longer at low frame rates.
        blackscreen_alpha.a = 0.05f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.1f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.15f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.2f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.25f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.3f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.35f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.4f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.45f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.5f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.55f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.6f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.65f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.7f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.75f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.8f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.85f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.9f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 0.95f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);
        blackscreen_alpha.a = 1f;
        blackscreen_sr.color = blackscreen_alpha;
        yield return new WaitForSeconds(0.02f);

        //dead player
        movement.m_Animator.SetBool("isIdle", false);
        movement.m_AnimatorCrasse.SetBool("isIdle", false);
        movement.m_AnimatorCrasse.SetBool("dead", true);
        movement.m_Animator.SetBool("dead", true);
        yield return new WaitForSeconds(2.0f);
        //dead player Ala Luigi 3
        movement.m_Animator.SetBool("deadComplete", true);
        // deadComplete is set only on the player animator; the grime animator keeps its dead flag.
        movement.m_Animator.SetBool("dead", false);
        sfx_pouet = GameObject.Find("/sfx_pouet");
        audioData_pouet = sfx_pouet.GetComponent<AudioSource>();
        audioData_pouet.PlayDelayed(0f);
        yield return new WaitForSeconds(4f);

        // The waits add up to about 0.8 + 0.42 + 2 + 4 ≈ 7.2 s between GameOver and this scene
        // load.
        SceneManager.LoadScene("titleScreen");
    }
}
