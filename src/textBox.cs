using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Grows or shrinks a named bubble under /container_textBox by 0.1 in y per call. It is meant to be
/// called repeatedly.
/// </summary>
public class textBox : MonoBehaviour
{
    public static GameObject goShopping; // pour un texte on map nous le démontrant
    public static GameObject enterDoor; // pour un texte on map nous le démontrant

    public void ShowBox(string what){
      GameObject textBubble = GameObject.Find("/container_textBox/" + what);
      // The permission flags change at once, not when the animation finishes.
      if (what == "enterDoor") movement.canEnterDoor = true; // mettre le texte + pour gagner un gain car nous en avons besoin
      if (what == "goShopping") movement.canGoShopping = true; // mettre le texte + pour gagner un gain car nous en avons besoin
      // Starting from 0, the bubble reaches full size after about 10 calls. Then it snaps to
      // exactly 1, so float drift cannot push it past 1.
      if (textBubble.transform.localScale.y < 1){
        textBubble.transform.localScale += new Vector3(0f, 0.1f, 0f);
      } else {
        textBubble.transform.localScale = new Vector3(1f, 1f, 1f);
      }
    }

    public void HideBox(string what){
      GameObject textBubble = GameObject.Find("/container_textBox/" + what);
      if (what == "enterDoor") movement.canEnterDoor = false; // mettre le texte - pour gagner un gain car nous en avons besoin
      if (what == "goShopping") movement.canGoShopping = false; // mettre le - pour gagner un gain car nous en avons besoin

      // Mirrors ShowBox and snaps to exactly 0 at the end. Any bubble name other than these two
      // only animates.
      if (textBubble.transform.localScale.y > 0){
        textBubble.transform.localScale += new Vector3(0f, -0.1f, 0f);
      } else {
        textBubble.transform.localScale = new Vector3(1f, 0f, 1f);
      }
    }

}
