/*
 * Keeps the player's item list and raises zmianaListy after each accepted add so a listener can
 * redraw. Each constructor call overwrites the static instancja, making the newest inventory the
 * shared one.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Ekwipunek
{
    public event EventHandler zmianaListy;
    public List<Przedmiot> listaPrzedmiotow;
    public static Ekwipunek instancja;

    public Ekwipunek()
    {
        instancja = this;
        listaPrzedmiotow = new List<Przedmiot>();
    }
    public void DodajPrzedmiot(Przedmiot przedmiot)
    {
        // Quantities of zero or less are ignored and raise no event.
        if(przedmiot.ilosc > 0)
        {
            if (przedmiot.JestStakowalny())
            {
                bool przedmiotJest = false;
                // Stackable items add their quantity to a same-type entry, e.g. 2 bread added to 3
                // leaves one entry of 5.
                foreach (Przedmiot i in listaPrzedmiotow)
                {
                    if (i.typPrzedmiotu == przedmiot.typPrzedmiotu)
                    {
                        i.ilosc += przedmiot.ilosc;
                        przedmiotJest = true;
                    }
                }
                if (!przedmiotJest)
                {
                    listaPrzedmiotow.Add(przedmiot);
                }
            }
            else
            {
                listaPrzedmiotow.Add(przedmiot);
            }
            zmianaListy?.Invoke(this, EventArgs.Empty);
        }
       
    }

    public List<Przedmiot> WezListePrzedmiotow()
    {
        return listaPrzedmiotow;
    }
}
