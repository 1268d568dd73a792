using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Toggles between two looks through a door transition. It swaps the animator flag, the health-bar
/// sprite and the shop sprite.
/// </summary>
public class skinChange : MonoBehaviour
{
    public Sprite ui_yela;      // default ui s'il est pas bedainu
    public Sprite ui_yelaBedaine;      // ui s'il est bedainu
    public Sprite yelaShop;      // pour le shop s'il est pas bedainu
    public Sprite yelaShopBedaine;      // pour le shop s'il est bedainu
    /// <summary>
    /// Stays true for the whole 2-second coroutine so other code can refuse a new toggle.
    /// ChangeSkin itself does not check it.
    /// </summary>
    public static bool currentlyInDoor; // pour detecter qu'il est en train de changé pour pas faire de trous noirs
    public static bool enBedaine;     // pour le sprite et soundboard aussi

    /* Sons de transitions de niveaux */
    private AudioSource audioData_doorClose;//Variable to hold a reference to our AudioSource
    private AudioSource audioData_doorOpen;//Variable to hold a reference to our AudioSource
    private AudioSource audioData_yela;//Variable to hold a reference to our AudioSource
    private AudioSource audioData_yelaEnBedaine;//Variable to hold a reference to our AudioSource

    /*     door/transition particles     */
    GameObject doorOpened;  // activation du door

    /*      Sounds for transition      */
    GameObject sfx_doorOpen;
    GameObject sfx_doorClose;
    GameObject sfx_yela;
    GameObject sfx_yelaEnBedaine;

    void Start()
    {
      // la porte effect
      sfx_doorOpen = GameObject.Find("/sfx_doorOpen");
      sfx_doorClose = GameObject.Find("/sfx_doorClose");
      sfx_yela = GameObject.Find("/sfx_yela");
      sfx_yelaEnBedaine = GameObject.Find("/sfx_yelaEnBedaine");

      audioData_doorOpen = sfx_doorOpen.GetComponent<AudioSource>();//get a reference to the AudioSource component
      audioData_doorClose = sfx_doorClose.GetComponent<AudioSource>();//get a reference to the AudioSource component
      audioData_yela = sfx_yela.GetComponent<AudioSource>();//get a reference to the AudioSource component
      audioData_yelaEnBedaine = sfx_yelaEnBedaine.GetComponent<AudioSource>();//get a reference to the AudioSource component

    }

    public void ChangeSkin(){
      // Each call starts an independent coroutine. Calling it twice without a guard would flip the
      // look twice.
      StartCoroutine(skinToggle());
    }

    IEnumerator skinToggle(){
      // Input and stat loss are both suspended before the wait, and they are restored only at the
      // end of the coroutine.
      currentlyInDoor = true; // pour pas etre spammé dedans
      doorOpened = GameObject.Find("/doorOpened");

      movement.lockedAction = true; // pour pas bouger et faire foiré le trasition
      health.StatsCanDrop = false; // pour pas qu'il perde d'état
      doorOpened.transform.localScale = new Vector3(1f, 1f, 1f);
      audioData_doorOpen.PlayDelayed(0f);

      /* juste pour le fade */
      Color alpha = movement.mySpriteRenderer.color;
      Color alphaCrasse = movement.mySpriteRendererCrasse.color;
      // Both sprite layers are made fully transparent together, so neither shows during the swap.
      alpha.a = 0f;
      alphaCrasse.a = 0f;
      movement.mySpriteRenderer.color = alpha;
      movement.mySpriteRendererCrasse.color = alphaCrasse;
      /* */

      yield return new WaitForSeconds(2);

      // This flips the current state. The 0.3-second delay lets the door sound start before the
      // voice line.
      if (enBedaine){
        movement.m_Animator.SetBool("enBedaine", false);
        health.ui_healthBar.sprite = ui_yela;
        movement.mySpriteRendererShop.sprite = yelaShop;
        audioData_yela.PlayDelayed(.3f); // son de yela switchant
        enBedaine = false;
      } else {
        movement.m_Animator.SetBool("enBedaine", true);
        health.ui_healthBar.sprite = ui_yelaBedaine;
        movement.mySpriteRendererShop.sprite = yelaShopBedaine;
        audioData_yelaEnBedaine.PlayDelayed(.3f);
        enBedaine = true;
      }


      /* juste pour le fade */
      alpha.a = 1f;
      alphaCrasse.a = 1f;
      movement.mySpriteRenderer.color = alpha;
      movement.mySpriteRendererCrasse.color = alphaCrasse;
      /* */

      doorOpened.transform.localScale = new Vector3(1f, 0f, 1f);
      audioData_doorClose.PlayDelayed(0f);

      movement.lockedAction = false;
      health.StatsCanDrop = true;
      currentlyInDoor = false;
    }
}
