/*
 * Drives the four status bars. Each frame it drains energy, runs StatystykiGracza.WyliczajPotrzeby
 * and sets every slider to its current value divided by its maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class KontrolerPaskow : MonoBehaviour
{
    public StatystykiGracza staty;
    Slider Zycie, Napojenie, Najedzenie, Energia;
    float ostatnieWyw;

    void Start()
    {
        UstawDane();
    }

    void Update()
    {
        // At 0.2 per second, full energy of 100 reaches 0 after 500 seconds.
        staty.energia -= Time.deltaTime * 0.2f;

        if (Input.GetKeyDown(KeyCode.G))
        {
            // G takes 10 health at once.
            staty.zycie -= 10;
        }

        if (Time.time - ostatnieWyw >= 0.2f)
        {
            staty.WyliczajPotrzeby();
            AktualizujPaski();
        }

    }

    /// <summary>
    /// Slider children must stay in the order health, drink, food, energy.
    /// </summary>
    void UstawDane()
    {
        Zycie = transform.GetChild(0).GetComponent<Slider>();
        Napojenie = transform.GetChild(1).GetComponent<Slider>();
        Najedzenie = transform.GetChild(2).GetComponent<Slider>();
        Energia = transform.GetChild(3).GetComponent<Slider>();
        
    }

    void AktualizujPaski()
    {
        // For example, zycie 75 with maxZycie 100 gives a bar value of 0.75.
        Zycie.value = staty.zycie / staty.maxZycie;
        Napojenie.value = staty.napojenie / staty.maxNapojenie;
        Najedzenie.value = staty.najedzenie / staty.maxNajedzenie;
        Energia.value = staty.energia / staty.maxEnergia;
    }

}
