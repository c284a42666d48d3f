/*
 * Keeps a basket of six fixed products. Buttons pass their own Transform, and the button's
 * GameObject name picks the product. Update redraws the labels and the total every frame.
 * BtnKupWybrane takes the total from Pieniadze when there is enough money, adds each product with
 * its count to the inventory, and empties the basket. GameManager also empties the basket when the
 * shop is left.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sklep : MonoBehaviour
{
    /// <summary>
    /// Found on the same GameObject in Start.
    /// </summary>
    Pieniadze portfelGracza;

    [SerializeField]
    Text koszyk;

    [Space]
    [SerializeField]
    Text wodaT;
    [SerializeField]
    Text kafalaT;
    [SerializeField]
    Text kieliszkoweT;
    [SerializeField]
    Text pizzaT;
    [SerializeField]
    Text chlebT;
    [SerializeField]
    Text kanapkaT;

    [Space]
    [SerializeField]
    Text sumaTxt;



    /// <summary>
    /// Total number of items, kept equal to the sum of the six counts by every add, remove and
    /// clear.
    /// </summary>
    int dodanydoKosza;
    /// <summary>
    /// Recomputed every frame in SumaDoWydania; purchases use the last value computed.
    /// </summary>
    float suma;

    int wodaIlosc;
    int kafalaIlosc;
    int kieliszkowaIlosc;
    int pizzaIlosc;
    int chlebIlosc;
    int kanapkaIlosc;

    void Start()
    {
        portfelGracza = GetComponent<Pieniadze>();
        UstawDanePrzedmiotow();
    }

    void Update()
    {
        AktualizacjaPrzedmiotow();
        SumaDoWydania();
    }

    /// <summary>
    /// Same reset as WyczyscKoszyk, done once at start.
    /// </summary>
    void UstawDanePrzedmiotow()
    {
        dodanydoKosza = 0;
        wodaIlosc = 0;
        kafalaIlosc = 0;
        kieliszkowaIlosc = 0;
        pizzaIlosc = 0;
        chlebIlosc = 0;
        kanapkaIlosc = 0;
    }

    void AktualizacjaPrzedmiotow()
    {
        koszyk.text = "Zakupy w koszyku: " + dodanydoKosza;
        // The prices in these labels must match the ones in SumaDoWydania and BtnKupWybrane.
        wodaT.text = "Woda           Koszt: 3.25$     Ilość w koszyku: " + wodaIlosc + "szt.";
        kafalaT.text = "Kafala         Koszt: 7.75$     Ilość w koszyku: " + kafalaIlosc + "szt.";
        kieliszkoweT.text = "Kieliszkowe    Koszt: 32$       Ilość w koszyku: " + kieliszkowaIlosc + "szt.";
        pizzaT.text = "Pizza          Koszt: 35.5$     Ilość w koszyku: " + pizzaIlosc + "szt.";
        chlebT.text = "Chleb          Koszt: 3.75$     Ilość w koszyku: " + chlebIlosc + "szt.";
        kanapkaT.text = "Kanapka        Koszt: 5.5$      Ilość w koszyku: " + kanapkaIlosc + "szt.";
    }


    /// <summary>
    /// The button's name must exactly match a case such as BtnDodajWoda; any other name changes
    /// nothing.
    /// </summary>
    public void DodajDoKosza(Transform obiekt)
    {
        string nazwaJedzenia = obiekt.transform.name;
        switch (nazwaJedzenia)
        {
            case "BtnDodajWoda":
                wodaIlosc += 1;
                dodanydoKosza += 1;
                break;
            case "BtnDodajKafala":
                kafalaIlosc += 1;
                dodanydoKosza += 1;
                break;
            case "BtnDodajKieliszkowe":
                kieliszkowaIlosc += 1;
                dodanydoKosza += 1;
                break;
            case "BtnDodajPizza":
                pizzaIlosc += 1;
                dodanydoKosza += 1;
                break;
            case "BtnDodajChleb":
                chlebIlosc += 1;
                dodanydoKosza += 1;
                break;
            case "BtnDodajKanapka":
                kanapkaIlosc += 1;
                dodanydoKosza += 1;
                break;
        }
    }

    public void WyjmijZKoszyka(Transform obiekt)
    {
        // Each case also checks its own count, so no count ever drops below zero.
        if (dodanydoKosza > 0)
        {
            string nazwaJedzenia = obiekt.transform.name;
            switch (nazwaJedzenia)
            {
                case "BtnWyciagnijWoda":
                    if (wodaIlosc > 0)
                    {
                        wodaIlosc -= 1;
                        dodanydoKosza -= 1;
                    }
                    break;
                case "BtnWyciagnijKafala":
                    if (kafalaIlosc > 0)
                    {
                        kafalaIlosc -= 1;
                        dodanydoKosza -= 1;
                    }
                    break;
                case "BtnWyciagnijKieliszkowe":
                    if(kieliszkowaIlosc > 0)
                    {
                        kieliszkowaIlosc -= 1;
                        dodanydoKosza -= 1;
                    }
                    break;
                case "BtnWyciagnijPizza":
                    if( pizzaIlosc > 0)
                    {
                        pizzaIlosc -= 1;
                        dodanydoKosza -= 1;
                    }
                    break;
                case "BtnWyciagnijChleb":
                    if( chlebIlosc > 0)
                    {
                        chlebIlosc -= 1;
                        dodanydoKosza -= 1;
                    }
                    break;
                case "BtnWyciagnijKanapka":
                    if (kanapkaIlosc > 0)
                    {
                        kanapkaIlosc -= 1;
                        dodanydoKosza -= 1;
                    }
                    break;
            }
        }
        
    }

    void SumaDoWydania()
    {
        // For example, 2 water and 1 pizza give 6.5 + 35.5 = 42.
        suma = (wodaIlosc * 3.25f) + (kafalaIlosc * 7.75f) + (kieliszkowaIlosc * 32) + (pizzaIlosc * 35.5f) + (chlebIlosc * 3.75f) + (kanapkaIlosc * 5.5f);
        // Uses the same test as BtnKupWybrane, so "brak środków" shows exactly when a purchase
        // would not go through.
        if (portfelGracza.posiadane >= suma)
        {
            sumaTxt.text = "Suma: " + suma + "$";
        }
        else
        {
            sumaTxt.text = "Suma: brak środków na koncie!";
        }
    }

    void WyczyscKoszyk()
    {
        dodanydoKosza = 0;
        wodaIlosc = 0;
        kafalaIlosc = 0;
        kieliszkowaIlosc = 0;
        pizzaIlosc = 0;
        chlebIlosc = 0;
        kanapkaIlosc = 0;
    }

    public void BtnOproznijKoszyk()
    {
        WyczyscKoszyk();
    }

    /// <summary>
    /// If the money is short, nothing changes and the basket stays as it is.
    /// </summary>
    public void BtnKupWybrane()
    {
        if (portfelGracza.posiadane >= suma)
        {
            portfelGracza.posiadane -= suma;

            // Each product is added with the same price as its label and its basket count, even
            // when that count is zero.
            Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot("woda", 5, 45, 3.25f, wodaIlosc, Przedmiot.TypPrzedmiotu.woda));
            Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot("kafala", 5, 40, 7.75f, kafalaIlosc, Przedmiot.TypPrzedmiotu.kafala));
            Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot("kieliszkowe", 5, 25, 32f, kieliszkowaIlosc, Przedmiot.TypPrzedmiotu.kieliszkowe));
            Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot("pizza", 75, 1, 35.5f, pizzaIlosc, Przedmiot.TypPrzedmiotu.pizza));
            Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot("chleb", 35, 2, 3.75f, chlebIlosc, Przedmiot.TypPrzedmiotu.chleb));
            Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot("kanapka", 55, 3, 5.5f, kanapkaIlosc, Przedmiot.TypPrzedmiotu.kanapka));

            // Clears the counts so the next frame's total drops to 0.
            WyczyscKoszyk();

        }
    }
}
