using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the trip to and from the shop, the shop menu, and purchases. The state lives in
/// goingToShop and inShop, both read every frame in Update.
/// </summary>
public class shop : MonoBehaviour
{
    //similaire à métro
    private AudioSource backgroundMusic;//Variable to hold a reference to our AudioSource
    public AudioClip shopBackgroundMusic;
    public AudioClip houseBackgroundMusic;

    /// <summary>
    /// 0 means idle, 1 means walking to the shop, 2 means walking home. Any other value is reset to
    /// 0 by Update when not in the shop.
    /// </summary>
    public static int goingToShop;   // detection direct
    /// <summary>
    /// Becomes true only once the walk-in reaches its end. Until then Update moves the character
    /// instead of running the menu.
    /// </summary>
    public bool inShop = false;      // delay detection

    public GameObject UI;

    public int shop_selection = 1; // pour connaître le choix actuel
    public static GameObject shopHand;  // la main qui seléctionne qui sera bouger avec les flèches

    public static GameObject sfx_buy;     // Son quand on achete
    public static GameObject sfx_noMoney; // Son quand pas acheté
    private AudioSource soundEffect;      // Variable to hold a reference to our AudioSource

    /* texte item in bag */
    Text soap_in_bag;
    RectTransform soap_in_bag_pos;
    /* */
    Text beer_in_bag;
    RectTransform beer_in_bag_pos;

    /// <summary>
    /// These paths are looked up once. If the hierarchy is renamed, Find returns null and the first
    /// use will throw.
    /// </summary>
    void Start()
    {
      shopHand = GameObject.Find("/shopping/inside/shopCursor");

      soap_in_bag = GameObject.Find("/shopping/inside/soap_in_bag/Text").GetComponent<Text>();
      soap_in_bag_pos = GameObject.Find("/shopping/inside/soap_in_bag/Text").GetComponent<RectTransform>();

      beer_in_bag = GameObject.Find("/shopping/inside/beer_in_bag/Text").GetComponent<Text>();
      beer_in_bag_pos = GameObject.Find("/shopping/inside/beer_in_bag/Text").GetComponent<RectTransform>();
      backgroundMusic = GetComponent<AudioSource>();//get a reference to the AudioSource component
    }

    void Update()
      {
        if (!inShop) {
          // Stats stay frozen for the whole trip. They are only re-enabled on arrival back home.
          if (goingToShop == 1){  //allé
            health.StatsCanDrop = false; // bah à cause du temps qui passe on veut pas qu'il perde d'état pendant qu'il va dehors
            // The walk-in starts at x = 31, set by GoToShopping. Past x = 30 it moves left only,
            // then left and down until x = 28, then left until x = 23.
            if (transform.position.x > 30f)
            { //we are at X = 30 (the beginning) we must stop go to the left and go to the next
              transform.Translate(Vector2.left * movement.speed * Time.deltaTime);
            } else if (transform.position.x > 28f){  // we are next to the 2nd rectangle
              transform.Translate(Vector2.left * movement.speed * Time.deltaTime);  //pour un beau mouv en z (profondeur)
              transform.Translate(Vector2.down * (movement.speed/1.3f) * Time.deltaTime);
            } else if (transform.position.x > 23f){  // we arrive in the case
              transform.Translate(Vector2.left * movement.speed * Time.deltaTime);
            } else {  // arrived
              backgroundMusic = GetComponent<AudioSource> ();
              backgroundMusic.clip = shopBackgroundMusic;
              backgroundMusic.Play();
              inShop = true;
              shop_selection = 1; // juste pour mettre le premier choix

            }
          } else if (goingToShop == 2) { // dehors
            if (transform.position.x < 28f){ // we are next to the rectangle
              transform.Translate(Vector2.right * movement.speed * Time.deltaTime);
            } else if (transform.position.x < 30f){  // we are next to the 2nd rectangle
              transform.Translate(Vector2.right * movement.speed * Time.deltaTime);  //pour un beau mouv en z (profondeur)
              transform.Translate(Vector2.up * (movement.speed/1.3f) * Time.deltaTime);
            } else if (transform.position.x < 31f){  // we arrive in the case
              transform.Translate(Vector2.right * movement.speed * Time.deltaTime);
            } else {  // arrived
              // The flags are cleared first, so this branch cannot run twice. Then the character
              // is put back at its house position.
              goingToShop = 0;
              inShop = false;
              movement.lockedAction = false;
              health.StatsCanDrop = true;
              transform.position = new Vector3(-2.84f,-0.909f,-3.179f); // reset
              /*UIs*/
              UI = GameObject.Find("/UI"); UI.transform.localScale = new Vector3(1, 1, 1);   // carré central
              UI = GameObject.Find("/UI/hunger_canvas/sprite_hunger"); UI.transform.localScale = new Vector3(1, 1, 1);
              UI = GameObject.Find("/UI/hygiene_canvas/sprite_hygiene"); UI.transform.localScale = new Vector3(1, 1, 1);
              UI = GameObject.Find("/UI/UI_healthBar/ui_healthbar_yela"); UI.transform.localScale = new Vector3(1, 1, 1);
              UI = GameObject.Find("/UI/day_canvas/day_text"); UI.transform.localScale = new Vector3(1, 1, 1);
              UI = GameObject.Find("/UI/day_canvas/year_text"); UI.transform.localScale = new Vector3(1, 1, 1);
              UI = GameObject.Find("/UI/Canvas (1)/Image"); UI.transform.localScale = new Vector3(1, 1, 1);
              UI = GameObject.Find("/UI/gameinfo/Image"); UI.transform.localScale = new Vector3(1, 1, 1);
              UI = GameObject.Find("/UI/gameinfo_canvas/text"); UI.transform.localScale = new Vector3(1, 1, 1);
            }
          } else { //not going
            // This normalises any stray value, so only 1 and 2 ever start movement.
            goingToShop = 0;
          }
        } else { // OK u'r in shop

/* juste pour le text de items in bag */
soap_in_bag_pos.localScale = new Vector3(1f, 1f, 1f);
beer_in_bag_pos.localScale = new Vector3(1f, 1f, 1f);

soap_in_bag.text = "In Bag : " + inventory.nb_soap;
beer_in_bag.text = "In Bag : " + inventory.nb_beer;
/* ------ > > */

          //juste pour etre sur qu'on y est sinon le GoToShopping reconnais pas
          transform.position = new Vector3(49.5f,-0.909f,-3.179f);


          // pour le curseur en shop

          if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
          {
            shop_selection--;
          }

          if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
          {
            shop_selection++;
          }

          // The clamp must stay before the cursor placement, so extra key presses at either end
          // keep the hand on item 1 or item 3.
          if (shop_selection < 1){
            shop_selection = 1;
          }

          if (shop_selection > 3){
            shop_selection = 3;
          }

          if (shop_selection <= 1){
            shopHand.transform.localPosition = new Vector2(39.87f,1.4f);
          }
          else if (shop_selection == 2)
          {
            shopHand.transform.localPosition = new Vector2(39.87f,0.18f);
          }
          else if (shop_selection >= 3)
          {
            shopHand.transform.localPosition = new Vector2(39.87f,-1.72f);
          }

          // Choice 1 buys soap, choice 2 buys beer, and choice 3 leaves the shop.
          if(Input.GetKeyDown("return") || Input.GetKeyDown("z") || Input.GetKeyDown("space"))
          {
            if(shop_selection == 1){
              Buy(1);
            }
            if(shop_selection == 2){
              Buy(2);
            }
            if(shop_selection == 3){
              GoToHouse();
            }
          }

        }
    }

/* --------- GO TO SHOPPING --------- */

// ici le voyage pour aller aux SHOPPING
    public void GoToShopping(){
      /*UIs*/
      UI = GameObject.Find("/UI/hunger_canvas/sprite_hunger"); UI.transform.localScale = new Vector3(0f, 0f, 0f);
      UI = GameObject.Find("/UI/hygiene_canvas/sprite_hygiene"); UI.transform.localScale = new Vector3(0f, 0f, 0f);
      UI = GameObject.Find("/UI/UI_healthBar/ui_healthbar_yela"); UI.transform.localScale = new Vector3(0f, 0f, 0f);
      UI = GameObject.Find("/UI/day_canvas/day_text"); UI.transform.localScale = new Vector3(0f, 0f, 0f);
      UI = GameObject.Find("/UI/day_canvas/year_text"); UI.transform.localScale = new Vector3(0f, 0f, 0f);
      UI = GameObject.Find("/UI/Canvas (1)/Image"); UI.transform.localScale = new Vector3(0f, 0f, 0f);
      UI = GameObject.Find("/UI/gameinfo/Image"); UI.transform.localScale = new Vector3(0f, 0f, 0f);
      UI = GameObject.Find("/UI/gameinfo_canvas/text"); UI.transform.localScale = new Vector3(0f, 0f, 0f);

      // Input stays locked until the walk-home completes in Update. Buying in between happens only
      // through the menu.
      movement.lockedAction = true;
      movement.m_Animator.SetBool("isIdle", false);
      movement.m_AnimatorCrasse.SetBool("isIdle", false);
      movement.mySpriteRenderer.flipX = false;
      movement.mySpriteRendererCrasse.flipX = false;
      // This is the starting point the x > 30 walk branch expects.
      transform.position = new Vector2(31f, -0.35f);

      goingToShop = 1;
    }

/* --------- GO TO HOUSE --------- */

// ici on quitte le shop pour retourner à la maison
    public void GoToHouse(){
        // This must be cleared before goingToShop = 2. While inShop is true, Update pins the
        // character at x = 49.5 and never walks it home.
        inShop = false;
        /* juste pour le text de items in bag */
        soap_in_bag_pos.localScale = new Vector3(1f, 0f, 1f);
        beer_in_bag_pos.localScale = new Vector3(1f, 0f, 1f);
        /* */
        backgroundMusic = GetComponent<AudioSource> ();
        backgroundMusic.clip = houseBackgroundMusic;
        backgroundMusic.Play();
        movement.lockedAction = true;
        movement.m_Animator.SetBool("isIdle", false);
        movement.m_AnimatorCrasse.SetBool("isIdle", false);
        movement.mySpriteRenderer.flipX = true;
        movement.mySpriteRendererCrasse.flipX = true;
        // This is the starting point for the walk-home thresholds, which begin below x = 28.
        transform.position = new Vector2(23f, -1.85f);

        goingToShop = 2;
    }

    /// <summary>
    /// Soap costs 9 and beer costs 45. The check is &gt;=, so an exact balance buys the item, and a
    /// purchase never takes money below zero. For example, with 50 you can buy one beer, which
    /// leaves 5, and then soap fails. Item values other than 1 or 2 do nothing.
    /// </summary>
    public void Buy(int item){
      if (item == 1)
      { // savon
        if (money.moneyAmount >= 9){
          sfx_buy = GameObject.Find("/shopping/inside/sfx_buy");
          soundEffect = sfx_buy.GetComponent<AudioSource>(); //get a reference to the AudioSource component
          soundEffect.PlayDelayed(0f);
          money.moneyAmount -= 9;
          inventory.nb_soap++;
        } else {  // pas d'argent
          sfx_noMoney = GameObject.Find("/shopping/inside/sfx_noMoney");
          soundEffect = sfx_noMoney.GetComponent<AudioSource>(); //get a reference to the AudioSource component
          soundEffect.PlayDelayed(0f);
        }
      } else if (item == 2)
      { // beer
        if (money.moneyAmount >= 45){
          sfx_buy = GameObject.Find("/shopping/inside/sfx_buy");
          soundEffect = sfx_buy.GetComponent<AudioSource>(); //get a reference to the AudioSource component
          soundEffect.PlayDelayed(0f);
          money.moneyAmount -= 45;
          inventory.nb_beer++;
        }  else {
          sfx_noMoney = GameObject.Find("/shopping/inside/sfx_noMoney");
          soundEffect = sfx_noMoney.GetComponent<AudioSource>(); //get a reference to the AudioSource component
          soundEffect.PlayDelayed(0f);
        }

      }

    }
}
