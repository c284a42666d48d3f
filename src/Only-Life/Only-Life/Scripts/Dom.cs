/*
 * Lets the player sleep only between 20:00 and 5:59 on the shared Zegar clock. The hint text is
 * redrawn every frame using the same hour test.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dom : MonoBehaviour
{
    public Zegar zegar;
    public Text spanieTxt;
    void Start()
    {
        
    }

    void Update()
    {
        AktualizacjaTxt();
    }

    /// <summary>
    /// Sleeping at 23:00 or at 3:00 both add one day, set the hour to 7 and refill energy to its
    /// maximum. Outside that window the button does nothing.
    /// </summary>
    public void BtnSpij()
    {
        if (zegar.godzina >= 20 || zegar.godzina < 6)
        {
            zegar.dzien += 1;
            zegar.godzina = 7;
            StatystykiGracza.instancja.energia = StatystykiGracza.instancja.maxEnergia;
        }

    }

    void AktualizacjaTxt()
    {
        if (zegar.godzina >= 20 || zegar.godzina < 6)
        {
            spanieTxt.text = "Zzz: Można iść spać, możliwość snu zostanie zablokowana o 6:00";

        }
        else
        {
            spanieTxt.text = "Info: Jeszcze nie można spać. Możliwość pojścia spać, uaktywni się dopiero od godziny 20!";
        }
    }
    public void BtnPrzeczekaj()
    {

    }

}
