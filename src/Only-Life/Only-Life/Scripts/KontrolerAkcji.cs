/*
 * Toggles the inventory panel with E and the stats view with R, and Escape closes both. The panels
 * are set from the flags every frame.
 */
using UnityEngine;

public class KontrolerAkcji : MonoBehaviour
{
    [SerializeField]
    GameObject panelEq;
    [SerializeField]
    GameObject panelStaty;

    bool eq;
    bool staty;
    void Start()
    {
        
    }

    void Update()
    {
        AktywatorAkcji();
    }

    void AktywatorAkcji()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            eq = false;
            staty = false;
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            eq = !eq;
        }
        panelEq.SetActive(eq);


        if (Input.GetKeyDown(KeyCode.R))
        {
            staty = !staty;
        }
        // Only child 0 of the stats panel is toggled; the panel itself stays as it is.
        panelStaty.transform.GetChild(0).gameObject.SetActive(staty);
    }
}
