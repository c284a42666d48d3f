/*
 * Runs the job panel. Update shows either the hire button or the work controls, depending on
 * zatrudniony. Each BtnPracuj click pays an amount picked by the player's wiedza tier into both
 * the per-visit counter and the Pieniadze wallet. GameManager resets the counter through PoPracy
 * when the player leaves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Praca : MonoBehaviour
{
    public StatystykiGracza statyGracza;
    public Text txtZarobione;
    public Text txtKlasaPracownika;
    [SerializeField]
    GameObject btnZatrudnij;
    [SerializeField]
    GameObject btnZwolnij;
    [SerializeField]
    GameObject btnPracuj;
    Zegar zegar;

    public bool zatrudniony;

    float ostatnieWyw;

    float zarobione;
    /// <summary>
    /// Holds the tier name shown on the label. It starts as null, so the label first reads with an
    /// empty status.
    /// </summary>
    string statusPracownika = null;

    Pieniadze pieniadzeGracza;

    void Start()
    {
        // Zegar and Pieniadze must be on the same GameObject as this script.
        zegar = GetComponent<Zegar>();
        pieniadzeGracza = GetComponent<Pieniadze>();
    }

    void Update()
    {
        if (Time.time - ostatnieWyw >= 0.2f)
        {
            // When not hired, ZatrudnijSie shows only the hire button. When hired, ZwolnijSie
            // shows the fire and work buttons and both texts.
            if (zatrudniony == false)
            {
                ZatrudnijSie();
            } 
            else
            {
                ZwolnijSie();
            }

            AktualizujZarobione();
        }
    }


    public void BtnPracuj()
    {
        // The 0 passed here is replaced by the tier multiplier inside Wypracowane.
        Wypracowane(0);
    }

    void AktualizujZarobione()
    {
        txtZarobione.text = "Zarobione: " + zarobione + "$";
        // The label is written before the tier is picked below, so it shows the status from the
        // previous call.
        txtKlasaPracownika.text = "Status pracownika: " + statusPracownika;

        // The wiedza bands are [0,2), [2,3), [3,7), [7,12), [12,18), [18,25) and 25 or more. A
        // negative value matches none of them and keeps the old status.
        if (statyGracza.wiedza >= 0 && statyGracza.wiedza < 2)
        {
            statusPracownika = "Stażysta";
        }
        else if(statyGracza.wiedza >= 2 && statyGracza.wiedza < 3)
        {
            statusPracownika = "Pracownik niższej klasy";
        }
        else if (statyGracza.wiedza >= 3 && statyGracza.wiedza < 7)
        {
            statusPracownika = "Normalny pracownik";
        }
        else if (statyGracza.wiedza >= 7 && statyGracza.wiedza < 12)
        {
            statusPracownika = "Kierownik zespołu";
        }
        else if (statyGracza.wiedza >= 12 && statyGracza.wiedza < 18)
        {
            statusPracownika = "Szef oddziału";
        }
        else if (statyGracza.wiedza >= 18 && statyGracza.wiedza < 25)
        {
            statusPracownika = "Prezes wydziału";
        }
        else if (statyGracza.wiedza >= 25)
        {
            statusPracownika = "Majster Klepka";
        }




    }

    /// <summary>
    /// Only true resets the counter; false changes nothing.
    /// </summary>
    public void PoPracy(bool poPracy)
    {
        if (poPracy == true)
        {
            zarobione = 0;
        }
    }

    public void BtnZatrudnij()
    {
        zatrudniony = true;
    }

    public void BtnZwolnij()
    {
        zatrudniony = false;
    }

    void ZwolnijSie()
    {
        btnZatrudnij.SetActive(false);
        btnZwolnij.SetActive(true);
        btnPracuj.SetActive(true);
        txtZarobione.gameObject.SetActive(true);
        txtKlasaPracownika.gameObject.SetActive(true);
    }
    void ZatrudnijSie()
    {
        btnZatrudnij.SetActive(true);
        btnZwolnij.SetActive(false);
        btnPracuj.SetActive(false);
        txtZarobione.gameObject.SetActive(false);
        txtKlasaPracownika.gameObject.SetActive(false);
    }

    /// <summary>
    /// The multiplier bands match the status bands and run from 0.5 to 6. Negative wiedza keeps the
    /// multiplier at 0 and pays nothing.
    /// </summary>
    void Wypracowane(float mnoznik)
    {
        if (statyGracza.wiedza >= 0 && statyGracza.wiedza < 2)
        {
            mnoznik = 0.5f;
        }
        else if(statyGracza.wiedza >= 2 && statyGracza.wiedza < 3)
        {
            mnoznik = 1f;
        }
        else if (statyGracza.wiedza >= 3 && statyGracza.wiedza < 7)
        {
            mnoznik = 2f;
        }
        else if (statyGracza.wiedza >= 7 && statyGracza.wiedza < 12)
        {
            mnoznik = 3f;
        }
        else if (statyGracza.wiedza >= 12 && statyGracza.wiedza < 18)
        {
            mnoznik = 4f;
        }
        else if (statyGracza.wiedza >= 18 && statyGracza.wiedza < 25)
        {
            mnoznik = 5f;
        }
        else if (statyGracza.wiedza >= 25)
        {
            mnoznik = 6f;
        }

        // Each click pays 0.5 times the multiplier. With wiedza 5 the multiplier is 2, which pays
        // 1$; with wiedza 1 it pays 0.25$.
        zarobione += 0.5f * mnoznik;

        pieniadzeGracza.posiadane += 0.5f * mnoznik;
    }
}
