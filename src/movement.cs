/*
 * Moves the player left and right within fixed X bounds, scrolls the background layers for
 * parallax and sets the idle flags on the player's two animators. It also fades a grime overlay
 * according to MP and shows prompts near the shop and the door. When a confirm key is held, it
 * starts skinChange or shop. Start caches the scene objects in static fields, which gameover also
 * uses. Update does nothing once HP is zero or below.
 */
using UnityEngine;

public class movement : MonoBehaviour
{
    public static float speed = 3.0f;

    /// <summary>
    /// A shared lock that stops walking and the door and shop actions. The open inventory and the
    /// game-over sequence set it, and health reads it before triggering the game over.
    /// </summary>
    public static bool lockedAction = false;

    public static GameObject layer3;
    public static GameObject layer2;
    public static GameObject layer1;

    public static GameObject tree1;
    public static GameObject tree2;
    public static GameObject tree3;

    /// <summary>
    /// Update checks this flag and canGoShopping before acting on a confirm key; nothing in this
    /// class sets either of them.
    /// </summary>
    public static bool canEnterDoor = false;

    public static bool canGoShopping = false;

    public static Animator m_Animator;
    public static Animator m_AnimatorCrasse;

    /// <summary>
    /// The shop-interior copies of the player and grime sprites; Update drives the grime alpha on
    /// both the main and the shop copy.
    /// </summary>
    public static SpriteRenderer mySpriteRenderer;
    public static SpriteRenderer mySpriteRendererShop;

    public static SpriteRenderer mySpriteRendererCrasse;
    public static SpriteRenderer mySpriteRendererCrasseShop;

    public static float crasseLevel = 0.0f;
    public static float crasseToMp = 0.0f;

    private void Start()
    {
        layer3 = GameObject.Find("/layer3");
        layer2 = GameObject.Find("/layer2");
        layer1 = GameObject.Find("/layer1");

        tree1 = GameObject.Find("/tree1");
        tree2 = GameObject.Find("/tree2");
        tree3 = GameObject.Find("/tree3");

        m_Animator = GameObject.Find("/Player").GetComponent<Animator>();
        m_AnimatorCrasse = GameObject.Find("/Player/Crasse").GetComponent<Animator>();
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        mySpriteRendererShop = GameObject.Find("/shopping/inside/player_idle").GetComponent<SpriteRenderer>();
        mySpriteRendererCrasse = GameObject.Find("/Player/Crasse").GetComponent<SpriteRenderer>();
        mySpriteRendererCrasseShop = GameObject.Find("/shopping/inside/player_idle_crasse").GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (health.currentHP > 0)
        {
            // MOVEMENTS
            if (lockedAction == false && transform.position.x > -3.34)
            {
                // Moving left requires unlocked actions and X above -3.34; the right block stops
                // at 4.7, so the player stays between the two.
                if (Input.GetKey("a") || Input.GetKey("left"))
                {
                    movement.m_Animator.SetBool("isIdle", false);
                    movement.m_AnimatorCrasse.SetBool("isIdle", false);
                    transform.Translate(-Vector2.right * speed * Time.deltaTime);
                    // Parallax: layer3 moves with the player at half its speed, while the trees
                    // (speed/12) and layer1 (speed/30) move the opposite way.
                    layer3.transform.Translate(-Vector2.right * speed * Time.deltaTime / 2);
                    layer1.transform.Translate(-Vector2.left * (speed / 15) * Time.deltaTime / 2);
                    tree1.transform.Translate(-Vector2.left * (speed / 6) * Time.deltaTime / 2);
                    tree2.transform.Translate(-Vector2.left * (speed / 6) * Time.deltaTime / 2);
                    tree3.transform.Translate(-Vector2.left * (speed / 6) * Time.deltaTime / 2);
                    mySpriteRenderer.flipX = false;
                    mySpriteRendererCrasse.flipX = false;
                }
            }
            else if (shop.goingToShop == 0)
            {
                // This runs when actions are locked or the player is at the left bound, even with
                // no key held, but not while shop.goingToShop is nonzero.
                movement.m_Animator.SetBool("isIdle", true);
                movement.m_AnimatorCrasse.SetBool("isIdle", true);
            }


            if (lockedAction == false && transform.position.x < 4.7)
            {
                if (Input.GetKey("d") || Input.GetKey("right"))
                {
                    movement.m_Animator.SetBool("isIdle", false);
                    movement.m_AnimatorCrasse.SetBool("isIdle", false);

                    // Holding both directions runs this block and the left one in the same frame,
                    // and the player and layer translations cancel to zero.
                    transform.Translate(-Vector2.left * speed * Time.deltaTime);
                    layer3.transform.Translate(-Vector2.left * speed * Time.deltaTime / 2);
                    layer1.transform.Translate(-Vector2.right * (speed / 15) * Time.deltaTime / 2);
                    tree1.transform.Translate(-Vector2.right * (speed / 6) * Time.deltaTime / 2);
                    tree2.transform.Translate(-Vector2.right * (speed / 6) * Time.deltaTime / 2);
                    tree3.transform.Translate(-Vector2.right * (speed / 6) * Time.deltaTime / 2);
                    mySpriteRenderer.flipX = true;
                    mySpriteRendererCrasse.flipX = true;
                }

            }
            else if (shop.goingToShop == 0)
            {
                movement.m_Animator.SetBool("isIdle", true);
                movement.m_AnimatorCrasse.SetBool("isIdle", true);
            }

            //idle player
            if (
                (!(Input.GetKey("a")) && !(Input.GetKey("d")) &&
                !(Input.GetKey("left")) && !((Input.GetKey("right")))) &&
                shop.goingToShop == 0
               )
            {
                movement.m_Animator.SetBool("isIdle", true);
                movement.m_AnimatorCrasse.SetBool("isIdle", true);
            }

            //conflit touches
            if ((
                 (((Input.GetKey("a")) && (Input.GetKey("d")))) ||
                 (((Input.GetKey("left")) && (Input.GetKey("right")))) ||
                 ((Input.GetKey("a") && Input.GetKey("right"))) ||
                 ((Input.GetKey("d") && Input.GetKey("left")))
               )
               )
            {
                // This check comes after both movement blocks, so its idle flags override the
                // false values they set earlier in the same frame.
                if (shop.goingToShop == 0)
                {
                    movement.m_Animator.SetBool("isIdle", true);
                    movement.m_AnimatorCrasse.SetBool("isIdle", true);
                }
            }

            // RZS
            Color crasse_sra = mySpriteRendererCrasse.color;
            // Color is a struct, so these are copies, and the new alpha only takes effect when
            // written back below.
            Color crasse_sra_shop = mySpriteRendererCrasseShop.color;

            // to not overlap texture
            if (health.currentMP > 100)
            {
                // The overlay alpha is (100 - min(MP, 100)) / 100. MP 170 or 100 gives 0 (hidden),
                // MP 40 gives 0.6 and MP 0 gives 1. health keeps MP at 0 or above, so alpha stays
                // within 0 to 1.
                crasseToMp = 100;
            }
            else
            {
                crasseToMp = health.currentMP;
            }


            // While skinChange.currentlyInDoor is set, the overlay alpha is left as it was.
            if (!(skinChange.currentlyInDoor))
            {
                float a_CrasseToMp = ((100 - crasseToMp) / 100);

                crasse_sra.a = a_CrasseToMp;
                crasse_sra_shop.a = a_CrasseToMp;

                mySpriteRendererCrasse.color = crasse_sra;
                mySpriteRendererCrasseShop.color = crasse_sra_shop;
            }


            // CHANGE SKINS
            if (transform.position.x < -2.5 && transform.position.x > -3.2)
            {
                // The prompts follow X alone on every frame. The shop prompt shows strictly
                // between -3.2 and -2.5, and the door prompt between 0.69 and 1.32.
                GetComponent<textBox>().ShowBox("goShopping");
            }
            else
            {
                GetComponent<textBox>().HideBox("goShopping");
            }

            if (transform.position.x < 1.32 && transform.position.x > 0.69)
            {
                GetComponent<textBox>().ShowBox("enterDoor");
            }
            else
            {
                GetComponent<textBox>().HideBox("enterDoor");
            }


            //change skin when near door
            if (canEnterDoor && lockedAction == false)
            {
                // GetKey is true on every frame the key is held, so ChangeSkin is called on each
                // of those frames while the flag is set and actions are unlocked.
                if ((Input.GetKey(KeyCode.Return) || Input.GetKey("z") || Input.GetKey(KeyCode.Space)))
                {
                    GetComponent<skinChange>().ChangeSkin();
                }
            }

            //go to the store when near door
            if (canGoShopping && lockedAction == false)
            {
                // This check reads lockedAction after the door check, so if ChangeSkin set it in
                // this frame, the shop call is skipped.
                if ((Input.GetKey(KeyCode.Return) || Input.GetKey("z") || Input.GetKey(KeyCode.Space)))
                {
                    GetComponent<shop>().GoToShopping();
                }
            }
        }
    }
}
