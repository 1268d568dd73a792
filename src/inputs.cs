using UnityEngine;

/// <summary>
/// Escape toggles the inventory, which must be on the same GameObject.
/// </summary>
public class inputs : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (inventory.isOpen)
            {
                GetComponent<inventory>().HideInventory();
            }
            else
            {
                GetComponent<inventory>().ShowInventory();
            }
        }
    }
}
