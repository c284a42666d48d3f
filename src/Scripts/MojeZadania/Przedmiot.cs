/*
 * Serializable item data whose type decides both its inventory sprite and whether copies stack;
 * JsonUtility uses the public fields when each item is saved.
 */
using UnityEngine;

[System.Serializable]
public class Przedmiot
{
    public string nazwa;
    public float najedzenie;
    public float napojenie;
    public float koszt;
    public int ilosc;
    public TypPrzedmiotu typPrzedmiotu;

    /// <summary>
    /// Reads sprites from PrzemiotAssety.Instance, so that component must have run Awake; an enum
    /// value outside the listed ones falls to the default case and shows the pizza sprite.
    /// </summary>
    public Sprite WezSprite()
    {
        switch (typPrzedmiotu)
        {
            default:
            case TypPrzedmiotu.pizza: return PrzemiotAssety.Instance.pizzaSprite;
            case TypPrzedmiotu.chleb: return PrzemiotAssety.Instance.chlebSprite;
            case TypPrzedmiotu.kanapka: return PrzemiotAssety.Instance.kanapkaSprite;
            case TypPrzedmiotu.woda: return PrzemiotAssety.Instance.wodaSprite;
            case TypPrzedmiotu.kafala: return PrzemiotAssety.Instance.kafalaSprite;
            case TypPrzedmiotu.kieliszkowe: return PrzemiotAssety.Instance.kieliszkoweSprite;
            case TypPrzedmiotu.papierosy: return PrzemiotAssety.Instance.papierosySprite;
            case TypPrzedmiotu.narzedzia: return PrzemiotAssety.Instance.narzeziaSprite;
            case TypPrzedmiotu.bron: return PrzemiotAssety.Instance.bronSprite;
        }
    }

    /// <summary>
    /// Only narzedzia and bron return false; every other type, including unlisted values reaching
    /// default, stacks in Ekwipunek.
    /// </summary>
    public bool JestStakowalny()
    {

        switch (typPrzedmiotu)
        {
            default:
            case TypPrzedmiotu.pizza: return true;
            case TypPrzedmiotu.chleb: return true;
            case TypPrzedmiotu.kanapka: return true;
            case TypPrzedmiotu.woda: return true;
            case TypPrzedmiotu.kafala: return true;
            case TypPrzedmiotu.kieliszkowe: return true;
            case TypPrzedmiotu.papierosy: return true;
            case TypPrzedmiotu.narzedzia: return false;
            case TypPrzedmiotu.bron: return false;
        }
    }

    /// <summary>
    /// Quantity is not checked here; Ekwipunek ignores items whose ilosc is zero or less.
    /// </summary>
    public Przedmiot(string nazwa, float najedzenie, float napojenie, float koszt, int ilosc, TypPrzedmiotu typ)
    {
        this.nazwa = nazwa;
        this.najedzenie = najedzenie;
        this.napojenie = napojenie;
        this.koszt = koszt;
        this.ilosc = ilosc;
        this.typPrzedmiotu = typ;
    }

    /// <summary>
    /// Saved items store this type as its number, so changing these values would change which type
    /// older saves load as.
    /// </summary>
    public enum TypPrzedmiotu
    {
        pizza = 0,
        chleb = 1,
        kanapka = 2,
        woda = 3,
        kafala = 4,
        kieliszkowe = 5,
        papierosy = 6,
        narzedzia = 7,
        bron = 8
    }
}
