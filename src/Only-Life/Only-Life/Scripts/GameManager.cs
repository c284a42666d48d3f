/*
 * Runs the main scene as a singleton. In Awake it spawns the player prefab from Resources, and in
 * Start it gives the UI a new inventory. Escape toggles the pause panel. RuchGracza calls
 * AktywacjaPanelu with the tag of each trigger the player enters, and the A-prefixed flags record
 * which panel is open. BtnOmin, called on trigger exit, and WyjdzZ, the exit button, check those
 * flags in a fixed order and close only the first open panel they find. Building panels stop
 * player movement while open, and WyjdzZ turns it back on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is ready before any Start runs. RuchGracza's trigger handlers and
    /// StatystykiGracza reach this object through it.
    /// </summary>
    public static GameManager instancja;

    public UI_Ekwipunek uiEkwipunek;
    private Ekwipunek ekwipunek;
    private Sklep sklep;
    private Szkola szkola;
    /// <summary>
    /// Holds the loaded prefab asset; the spawned copy returned by Instantiate is not kept.
    /// </summary>
    private UnityEngine.Object Gracz;
    private Praca praca;

    public GameObject panelPauzy;

    [Space]
    public GameObject panelMieszkanie;
    public GameObject panelDrzwi;
    public GameObject panelWlam;

    [Space]
    public GameObject panelPraca;
    public GameObject panelBank;
    public GameObject panelSilownia;
    public GameObject panelPub;
    public GameObject panelSzkola;
    public GameObject panelSklep;

    bool pauza;

    bool posiadaWytrych = false;

    /// <summary>
    /// Open-panel flags. BtnOmin and WyjdzZ read them in priority order and clear one per call.
    /// </summary>
    bool Amieszkanie = false;
    bool Adrzwi = false;
    bool Awlam = false;
    bool Apraca = false;
    bool Abank = false;
    bool Asilownia = false;
    bool Apub = false;
    public bool Aszkola = false;
    bool Asklep = false;

    bool poPracy = false;

    void Awake()
    {
        StarterGry();
    }
    /// <summary>
    /// Sklep, Praca and Szkola are all found with GetComponent, so they must sit on the same
    /// GameObject as this manager.
    /// </summary>
    void StarterGry()
    {
        instancja = this;
        Gracz = Resources.Load("Gracz/Gracz");
        Instantiate(Gracz);
        sklep = GetComponent<Sklep>();
    }
    void Start()
    {
        praca = GetComponent<Praca>();

        ekwipunek = new Ekwipunek();
        uiEkwipunek.UstawEkwipunek(ekwipunek);

        szkola = GetComponent<Szkola>();

    }

    void Update()
    {

        // The same Escape press also closes the panels in KontrolerAkcji and confirms death in
        // StatystykiGracza. The panel is then set from the flag on every frame.
        if (Input.GetKeyDown(KeyCode.Escape) == true)
        {

            pauza = !pauza;

        }

        if (pauza == true)
        {
            panelPauzy.SetActive(true);
        }
        else
        {
            panelPauzy.SetActive(false);
        }

    }

    /// <summary>
    /// nazwaKol is the tag of the trigger collider; a tag with no matching case does nothing. Dom
    /// and Drzwi leave movement on, while every building case turns it off through DesAktInst.
    /// </summary>
    public void AktywacjaPanelu(string nazwaKol)
    {
        switch (nazwaKol)
        {

            case "Dom":
                panelMieszkanie.SetActive(true);
                Amieszkanie = true;
                break;

            case "Drzwi":
                panelDrzwi.SetActive(true);
                // Child 1 of the door panel is shown only when posiadaWytrych is true, so the
                // panel's child order matters.
                if (posiadaWytrych == true)
                {
                    panelDrzwi.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    panelDrzwi.transform.GetChild(1).gameObject.SetActive(false);
                }
                
                Adrzwi = true;
                break;

            case "Praca":
                DesAktInst();
                // Cleared when entering work, so that only WyjdzZ sets it and triggers the
                // earnings reset.
                poPracy = false;
                panelPraca.SetActive(true);
                Apraca = true;
                break;

            case "Bank":
                DesAktInst();
                panelBank.SetActive(true);
                Abank = true;
                break;

            case "Silownia":
                DesAktInst();
                panelSilownia.SetActive(true);
                Asilownia = true;
                break;

            case "Pub":
                DesAktInst();
                panelPub.SetActive(true);
                Apub = true;
                break;

            case "Szkola":
                DesAktInst();
                panelSzkola.SetActive(true);
                Aszkola = true;
                break;
            case "Sklep":
                DesAktInst();
                panelSklep.SetActive(true);
                Asklep = true;
                break;

        }
    }

    /// <summary>
    /// Replaces the door panel with the break-in panel. Adrzwi stays true, so the next BtnOmin call
    /// clears the door flag first and only a later call closes panelWlam.
    /// </summary>
    public void BtnWlamywanie()
    {
        panelDrzwi.SetActive(false);
        panelWlam.SetActive(true);
        Awlam = true;
    }

    /// <summary>
    /// Hides the panel background and children 1 and 2 and shows child 0. WyjdzZ undoes exactly
    /// these steps, so both depend on the same child order.
    /// </summary>
    public void BtnWejdzDoMieszkania()
    {
        Amieszkanie = true;
        panelMieszkanie.GetComponent<Image>().enabled = false;
        panelMieszkanie.transform.GetChild(1).gameObject.SetActive(false);
        panelMieszkanie.transform.GetChild(2).gameObject.SetActive(false);
        panelMieszkanie.transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// Handles only the apartment, door and break-in panels, in that order, returning after the
    /// first. Building panels close only through WyjdzZ.
    /// </summary>
    public void BtnOmin()
    {
        if (Amieszkanie == true)
        {
            panelMieszkanie.SetActive(false);
            Amieszkanie = false;
            return;
        }

        if (Adrzwi == true)
        {
            panelDrzwi.SetActive(false);
            Adrzwi = false;
            return;
        }

        if (Awlam == true)
        {
            panelWlam.SetActive(false);
            Awlam = false;
        }
    }

    public void BtnWyjdzMenu()
    {
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }
    public void BtnWyjdzPulpit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Turns the RuchGracza component on or off. This needs RuchGracza.instancja, which is set in
    /// that script's Start after the prefab spawns.
    /// </summary>
    void AktInst()
    {
        RuchGracza.instancja.enabled = true;
    }
    void DesAktInst()
    {
        RuchGracza.instancja.enabled = false;
    }

    /// <summary>
    /// Closes one panel per call, in the order apartment, work, bank, gym, pub, school, shop. Each
    /// building branch turns movement back on.
    /// </summary>
    public void WyjdzZ()
    {
        if (Amieszkanie == true)
        {
            panelMieszkanie.GetComponent<Image>().enabled = true;
            panelMieszkanie.transform.GetChild(1).gameObject.SetActive(true);
            panelMieszkanie.transform.GetChild(2).gameObject.SetActive(true);
            panelMieszkanie.transform.GetChild(0).gameObject.SetActive(false);
            panelMieszkanie.SetActive(false);
            Amieszkanie = false;
            return;
        }

        if (Apraca == true)
        {
            // Passing poPracy as true makes Praca reset its per-visit earnings counter. The money
            // itself stays in Pieniadze.
            AktInst();
            poPracy = true;
            Apraca = false;
            panelPraca.SetActive(false);
            praca.PoPracy(poPracy);
            return;
        }

        if (Abank == true)
        {
            AktInst();
            panelBank.SetActive(false);
            Abank = false;
            return;
        }

        if (Asilownia == true)
        {
            AktInst();
            panelSilownia.SetActive(false);
            Asilownia = false;
            return;
        }

        if (Apub == true)
        {
            AktInst();
            panelPub.SetActive(false);
            Apub = false;
            return;
        }

        if (Aszkola == true)
        {
            AktInst();
            // Clearing the flag before WyswietlPytanie brings back the reading view and hides the
            // answer buttons for the next visit.
            szkola.wyswietlonoPytanie = false;
            szkola.WyswietlPytanie();
            panelSzkola.SetActive(false);
            Aszkola = false;
            return;
        }

        if (Asklep == true)
        {
            AktInst();
            // Empties the basket on leaving, so items that were never bought do not carry over to
            // the next visit.
            sklep.BtnOproznijKoszyk();
            panelSklep.SetActive(false);
            Asklep = false;
        }
    }

    /// <summary>
    /// Called by StatystykiGracza after death is confirmed. It loads scene 0, then removes numbered
    /// save files from the OnlyLife_Zapisy folder under ApplicationData.
    /// </summary>
    public void SciercGracza()
    {
        
        int num = 0;
        string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/" + "OnlyLife_Zapisy" + "/";

        SceneManager.LoadScene(0);

        // With saves 0, 1 and 2 the loop runs three times, deleting 0, then 0 and 1, then 0 to 2.
        // It stops at the first missing number.
        while (System.IO.File.Exists(folder + "ZapisDanych_" + num.ToString() + ".txt"))
        {
            num = num + 1;

            for (int i = 0; i < num; i++)
            {
                System.IO.File.Delete(folder + "ZapisDanych_" + i.ToString() + ".txt");
            }

        }

    }
}
