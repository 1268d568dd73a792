using System;
using UnityEngine;

/// <summary>
/// Global cash; the label shows 0 for negative values.
/// </summary>
public class money : MonoBehaviour
{
    public static int moneyAmount;

    private UnityEngine.UI.Text money_text;

    // Start is called before the first frame update
    void Start()
    {
        // random nombre entre 30 et 44
        moneyAmount = UnityEngine.Random.Range(30, 45);
    }

    void FixedUpdate()
    {
        money_text = GameObject.Find("/UI/money_canvas/money_text").GetComponent<UnityEngine.UI.Text>();
        money_text.text = ((moneyAmount < 0 ? 0 : moneyAmount)) + "$";
    }
}
