/*
 * Advances an in-game clock and calendar from frame time and writes them to two Text labels
 * whenever a unit rolls over; PrzechowywaczDanych reads and restores its public fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class Zegar : MonoBehaviour
{
    [SerializeField] Text zegar;
    [SerializeField] Text kalendarz;
    /// <summary>
    /// Game seconds per real second: 60 game seconds pass in 0.2 real seconds.
    /// </summary>
    const int SKALACZASOWA = 300;

    public double sekunda;
    public double minuta;
    public double godzina;
    public double dzien;
    public double miesiac;
    public double rok;

    void Start()
    {
        godzina = 6d;
        dzien = 1d;
        miesiac = 1d;
        rok = 2022d;
    }

    void Update()
    {
        PrzeliczCzas();
    }

    /// <summary>
    /// Labels are only rewritten here, so they stay unchanged until the first rollover.
    /// </summary>
    void AktualizujCzas()
    {
        kalendarz.text = "Dzień: " + dzien + "  Miesiąc: " + miesiac + "  Rok: " + rok;
        zegar.text = string.Format("Godzina: {0:00}:{1:00}", godzina, minuta);
    }
    void WyliczMiesiac()
    {
        if (miesiac == 1 || miesiac == 3 || miesiac == 5 || miesiac == 7 || miesiac == 8 || miesiac == 10 || miesiac == 12)
        {
            if (dzien > 31)
            {
                miesiac++;
                dzien = 1;
                AktualizujCzas();
            }
        }
        else if (miesiac == 4 || miesiac == 6 || miesiac == 9 || miesiac == 11)
        {
            if (dzien > 30)
            {
                miesiac++;
                dzien = 1;
                AktualizujCzas();
            }
        }
        else if (miesiac == 2)
        {
            if (dzien > 28)
            {
                miesiac++;
                dzien = 1;
                AktualizujCzas();
            }
        }
    }
    void PrzeliczCzas()
    {
        sekunda += Time.deltaTime * SKALACZASOWA;

        // The else-if chain rolls at most one unit per frame, and resetting sekunda to 0 discards
        // any excess above 60.
        if (sekunda >= 60)
        {
            minuta += 1;
            sekunda = 0;
            AktualizujCzas();
        }
        else if (minuta >= 60)
        {
            godzina += 1;
            minuta = 0;
            AktualizujCzas();
        }
        else if (godzina > 23)
        {
            dzien += 1;
            godzina = 0;
            AktualizujCzas();
        }
        else if (dzien >= 28)
        {
            WyliczMiesiac();
        }
        else if (miesiac > 12)
        {
            miesiac = 1;
            rok += 1;
            AktualizujCzas();
        }
    }
}
