/*
 * Draws the inventory as a grid of slots cloned from a template, and redraws it whenever the bound
 * Ekwipunek raises zmianaListy.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Ekwipunek : MonoBehaviour
{
    private Ekwipunek ekwipunek;

    public void UstawEkwipunek(Ekwipunek ekwipunek)
    {
        this.ekwipunek = ekwipunek;

        ekwipunek.zmianaListy += Ekwipunek_zmianaListy;
        OdswiezPrzemiotyEkwip();
    }

    private void Ekwipunek_zmianaListy(object sender, System.EventArgs e)
    {
        OdswiezPrzemiotyEkwip();
    }

    private void OdswiezPrzemiotyEkwip()
    {
        Transform kontenerSlotow = transform.Find("KontenerPrzedmiotow");
        Transform slotPrzemiotuSzablon = kontenerSlotow.Find("SlotPrzemiotuSzablon");
        // All children except the template are destroyed before rebuilding, so slots do not pile
        // up across redraws.
        foreach (Transform slot in kontenerSlotow)
        {
            if (slot != slotPrzemiotuSzablon) { Destroy(slot.gameObject); }
        }

        // Positions are in slot units times 45. x runs from -3 to 3, seven per row, so the eighth
        // item wraps to x -3, y -0.05 and is anchored at (-135, -2.25).
        float x = -3f, y = 0.95f, rozmiarSlotu = 45f;
        

        foreach (Przedmiot przedmiot in ekwipunek.WezListePrzedmiotow())
        {
            RectTransform slotPrzemiotu = Instantiate(slotPrzemiotuSzablon, kontenerSlotow).GetComponent<RectTransform>();
            slotPrzemiotu.gameObject.SetActive(true);

            slotPrzemiotu.anchoredPosition = new Vector2(x*rozmiarSlotu, y*rozmiarSlotu);
            slotPrzemiotu.Find("ikona").GetComponent<Image>().sprite = przedmiot.WezSprite();
            Text iloscTxt = slotPrzemiotu.Find("iloscTxt").GetComponent<Text>();
            // A count is shown only above one, so single items show an empty label.
            if(przedmiot.ilosc > 1)
            { iloscTxt.text = przedmiot.ilosc.ToString(); }
            else { iloscTxt.text = ""; }

            x += 1;
            if (x > 3)
            {
                x = -3;
                y -= 1;
            }
        }
    }
}
