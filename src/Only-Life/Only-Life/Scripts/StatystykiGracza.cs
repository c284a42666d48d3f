/*
 * Holds the player's stats and their maximums. Start fills every stat to its maximum and registers
 * the singleton. Update turns 20 gathered points into one point of wiedza. KontrolerPaskow calls
 * WyliczajPotrzeby, which drains health while a need is at zero and handles death.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StatystykiGracza : MonoBehaviour
{
    [SerializeField]
    GameObject panelSmierci;
    public Text txtWiedza;

    public float wiedza;
    public float zdobywanaWiedza;

    /// <summary>
    /// Assigned in Start after UstawStatystyki; Dom.BtnSpij uses it to refill energy.
    /// </summary>
    public static StatystykiGracza instancja;

    //Max wartości
    public float maxZycie = 100f;
    public float maxNapojenie = 100f;
    public float maxNajedzenie = 100f;
    public float maxEnergia = 100f;

    //Wartość punktów gracze
    public float zycie;
    public float napojenie;
    public float najedzenie;
    public float energia;

    //Punkty ubytkowe
    float glod = 0.0005f;
    float pragnienie = 0.001f;

    bool potwierdzenieSmierci = false;

    void Start()
    {
        UstawStatystyki();

        instancja = this;
    }

    void Update()
    {
        AktualizujStatystyki();
    }

    void UstawStatystyki()
    {
        zdobywanaWiedza = 0f;
        // The wiedza label is written only here, at start.
        txtWiedza.text = "Wiedza: " + wiedza + "pkt";

        zycie = maxZycie;
        napojenie = maxNapojenie;
        najedzenie = maxNajedzenie;
        energia = maxEnergia;
    }

    void AktualizujStatystyki()
    {
        // Converts only when the value equals 20 exactly, then sets it back to 0.
        if (zdobywanaWiedza == 20f)
        {
            zdobywanaWiedza = 0f;
            wiedza += 1;
        }
    } 

    public void WyliczajPotrzeby()
    {
        // While dead, the death panel is shown. An Escape press during a call sets the
        // confirmation, which is used up at once to start SciercGracza.
        if (zycie <= 0)
        {
            panelSmierci.SetActive(true);

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                potwierdzenieSmierci = true;
            }
            if(potwierdzenieSmierci == true)
            {
                potwierdzenieSmierci = false;
                GameManager.instancja.SciercGracza();
            }
        }

        if (napojenie <= 0)
        {
            // Each empty need is clamped at 0 and costs health on every call. With drink, food and
            // energy all empty, one call costs 0.0019.
            zycie -= pragnienie;
            napojenie = 0;
        }

        if (najedzenie <= 0)
        {
            zycie -= glod;
            najedzenie = 0;
        }

        if (energia <= 0)
        {
            zycie -= 0.0004f;
            energia = 0;
        }
    }
}
