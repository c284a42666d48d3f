// Przykład: obie sceny gry zbudowane w kodzie, tak jak trzymałyby je pliki scen Unity: obiekty, nazwy, hierarchia,
// podpięte pola (także prywatne [SerializeField], po nazwie) i przyciski. Logiki gry tu nie ma.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each public method fills one scene and is registered in SceneManager.sceny by Gospodarz. Every
/// object comes from the helpers below, which call new GameObject and so add it to
/// PetlaGracza.obiekty. Inactive panels hide their children through activeInHierarchy, even though
/// the children themselves are created active.
/// </summary>
public static class Sceny
{
    // Scena 0: menu główne.
    public static void MenuGlowne()
    {
        // One root Canvas carries both MenuGlowne and LadowaczPoziomow, and the three buttons call
        // MenuGlowne methods directly.
        GameObject canvas = Obiekt("Canvas", null);
        MenuGlowne menu = canvas.AddComponent<MenuGlowne>();
        LadowaczPoziomow ladowacz = canvas.AddComponent<LadowaczPoziomow>();
        Tekst("tytulTxt", canvas, "Only Life");
        Przycisk("BtnGraj", canvas, menu.BtnGraj);
        Przycisk("BtnTworcy", canvas, menu.BtnTworcy);
        Przycisk("BtnWyjdz", canvas, menu.BtnWyjdz);

        // The loading panel starts inactive, so its text, slider and progress text stay off screen
        // until ladowacz.panel is activated.
        ladowacz.panel = Obiekt("panelLadowania", canvas, false);
        Tekst("ladowanieTxt", ladowacz.panel, "Ładowanie...");
        GameObject pasek = Obiekt("pasekLadowania", ladowacz.panel);
        pasek.AddComponent<Slider>();
        Obiekt("tlo", pasek);
        GameObject obszarWypelnienia = Obiekt("obszarWypelnienia", pasek);
        Obiekt("wypelnienie", obszarWypelnienia);
        Tekst("postepTxt", obszarWypelnienia, "");
    }

    // Scena 1: miasto. Gracz zaczyna w (-408, 112); strefy budynków leżą 40 jednostek od niego.
    public static void Miasto()
    {
        // All eight game-logic components sit on one object. The references between them are
        // assigned explicitly below rather than looked up.
        GameObject gameManagerObiekt = Obiekt("GameManager", null);
        GameManager gm = gameManagerObiekt.AddComponent<GameManager>();
        Sklep sklep = gameManagerObiekt.AddComponent<Sklep>();
        Praca praca = gameManagerObiekt.AddComponent<Praca>();
        Pieniadze pieniadze = gameManagerObiekt.AddComponent<Pieniadze>();
        Zegar zegar = gameManagerObiekt.AddComponent<Zegar>();
        Szkola szkola = gameManagerObiekt.AddComponent<Szkola>();
        StatystykiGracza staty = gameManagerObiekt.AddComponent<StatystykiGracza>();
        PrzechowywaczDanych przechowywacz = gameManagerObiekt.AddComponent<PrzechowywaczDanych>();

        GameObject canvas = Obiekt("Canvas", null);
        PrzemiotAssety assety = canvas.AddComponent<PrzemiotAssety>();
        // GetFields without flags returns only public fields, so only public Sprite fields get a
        // placeholder. Any other Sprite field stays null.
        foreach (FieldInfo pole in Array.FindAll(typeof(PrzemiotAssety).GetFields(), p => p.FieldType == typeof(Sprite)))
        {
            pole.SetValue(assety, new Sprite()); // pusta grafika zastępcza
        }
        KontrolerAkcji akcje = canvas.AddComponent<KontrolerAkcji>();
        pieniadze.txtKasa = Tekst("txtKasa", canvas, "");
        // Ustaw is used where the target field may be private, as with the clock's zegar and
        // kalendarz texts.
        Ustaw(zegar, "zegar", Tekst("zegarTxt", canvas, ""));
        Ustaw(zegar, "kalendarz", Tekst("kalendarzTxt", canvas, ""));
        przechowywacz.infoTxt = Tekst("infoTxt", canvas, "");
        przechowywacz.statystykiGracza = staty;
        Przycisk("BtnZapisz", canvas, przechowywacz.BtnZapisz);
        Przycisk("BtnFnkWczytaj", canvas, przechowywacz.BtnFnkWczytaj);

        GameObject paski = Obiekt("Paski", canvas);
        paski.AddComponent<KontrolerPaskow>().staty = staty;
        // The four sliders become children of Paski in this order, so GetChild(0) is Zycie and
        // GetChild(3) is Energia.
        foreach (string nazwa in new[] { "Zycie", "Napojenie", "Najedzenie", "Energia" })
        {
            Obiekt(nazwa, paski).AddComponent<Slider>();
        }

        GameObject statyObiekt = Obiekt("Staty", canvas);
        // akcje.panelStaty gets the active Staty object itself. The inactive child named
        // panelStaty under it only holds txtWiedza.
        Ustaw(akcje, "panelStaty", statyObiekt);
        staty.txtWiedza = Tekst("txtWiedza", Obiekt("panelStaty", statyObiekt, false), "");
        GameObject panelSmierci = Obiekt("panelSmierci", canvas, false);
        Tekst("smiercTxt", panelSmierci, "Nie żyjesz! Escape - powrót do menu");
        Ustaw(staty, "panelSmierci", panelSmierci);

        GameObject panelEkwipunek = Obiekt("panelEkwipunek", canvas, false);
        Ustaw(akcje, "panelEq", panelEkwipunek);
        gm.uiEkwipunek = panelEkwipunek.AddComponent<UI_Ekwipunek>();
        // The template's RectTransform must be added before ikona and iloscTxt. The stub swaps in
        // a new transform with an empty child list, so children attached earlier would drop out of
        // the hierarchy.
        GameObject slotSzablon = Obiekt("SlotPrzemiotuSzablon", Obiekt("KontenerPrzedmiotow", panelEkwipunek), false);
        slotSzablon.AddComponent<RectTransform>();
        Obiekt("ikona", slotSzablon).AddComponent<Image>();
        Tekst("iloscTxt", slotSzablon, "");

        gm.panelPauzy = Obiekt("panelPauzy", canvas, false);
        Przycisk("BtnWyjdzMenu", gm.panelPauzy, gm.BtnWyjdzMenu);
        Przycisk("BtnWyjdzPulpit", gm.panelPauzy, gm.BtnWyjdzPulpit);

        // panelMieszkanie and its inner panelWnetrze both start inactive. BtnSpij and the inner
        // BtnWyjdz become clickable only once both panels are active, while BtnWejdzDoMieszkania
        // and BtnOmin need only the outer panel.
        gm.panelMieszkanie = Obiekt("panelMieszkanie", canvas, false);
        gm.panelMieszkanie.AddComponent<Image>();
        GameObject wnetrze = Obiekt("panelWnetrze", gm.panelMieszkanie, false);
        Dom dom = wnetrze.AddComponent<Dom>();
        dom.zegar = zegar;
        dom.spanieTxt = Tekst("spanieTxt", wnetrze, "");
        Przycisk("BtnSpij", wnetrze, dom.BtnSpij);
        Przycisk("BtnWyjdz", wnetrze, gm.WyjdzZ);
        Przycisk("BtnWejdzDoMieszkania", gm.panelMieszkanie, gm.BtnWejdzDoMieszkania);
        Przycisk("BtnOmin", gm.panelMieszkanie, gm.BtnOmin);

        gm.panelDrzwi = Obiekt("panelDrzwi", canvas, false);
        // BtnOmin appears under three panels with the same GameManager handler. Which one kliknij
        // reaches depends on which panel is active.
        Przycisk("BtnOmin", gm.panelDrzwi, gm.BtnOmin);
        Przycisk("BtnWlamywanie", gm.panelDrzwi, gm.BtnWlamywanie);
        gm.panelWlam = Obiekt("panelWlam", canvas, false);
        Przycisk("BtnOmin", gm.panelWlam, gm.BtnOmin);

        // Budynek already adds the exit button. The work panel then gets its texts and three
        // buttons, each also stored by name in a Praca field.
        gm.panelPraca = Budynek("panelPraca", canvas, gm);
        praca.statyGracza = staty;
        praca.txtZarobione = Tekst("txtZarobione", gm.panelPraca, "");
        praca.txtKlasaPracownika = Tekst("txtKlasaPracownika", gm.panelPraca, "");
        Ustaw(praca, "btnZatrudnij", Przycisk("BtnZatrudnij", gm.panelPraca, praca.BtnZatrudnij));
        Ustaw(praca, "btnZwolnij", Przycisk("BtnZwolnij", gm.panelPraca, praca.BtnZwolnij));
        Ustaw(praca, "btnPracuj", Przycisk("BtnPracuj", gm.panelPraca, praca.BtnPracuj));
        gm.panelBank = Budynek("panelBank", canvas, gm);
        gm.panelSilownia = Budynek("panelSilownia", canvas, gm);
        gm.panelPub = Budynek("panelPub", canvas, gm);

        // The same panel object goes to both GameManager and Szkola.
        gm.panelSzkola = szkola.panelSzkola = Obiekt("panelSzkola", canvas, false);
        Przycisk("BtnPrzeczytajLekture", gm.panelSzkola, szkola.BtnPrzeczytajLekture);
        // These two buttons have no handler, so clicking them only runs a frame.
        Przycisk("BtnPoznajLudzi", gm.panelSzkola, null);
        Przycisk("BtnRozmawiajZeZnajomymi", gm.panelSzkola, null);
        // The question text and the answer buttons start hidden inside the panel. The object
        // BtnOdpowiedz1 goes to szkola.BtnOdpowiedz, BtnOdpowiedz2 goes to BtnOdpowiedz1, and
        // BtnOdpowiedz3 goes to BtnOdpowiedz2. Each click handler matches its object's number.
        szkola.Tekst = Tekst("pytanieTxt", gm.panelSzkola, "");
        szkola.Tekst.gameObject.SetActive(false);
        szkola.BtnOdpowiedz = Przycisk("BtnOdpowiedz1", gm.panelSzkola, szkola.btnOdpowiedz1, false);
        szkola.BtnOdpowiedz1 = Przycisk("BtnOdpowiedz2", gm.panelSzkola, szkola.btnOdpowiedz2, false);
        szkola.BtnOdpowiedz2 = Przycisk("BtnOdpowiedz3", gm.panelSzkola, szkola.btnOdpowiedz3, false);
        Przycisk("BtnWyjdz", gm.panelSzkola, gm.WyjdzZ);
        szkola.gameManager = gm;

        gm.panelSklep = Budynek("panelSklep", canvas, gm);
        Ustaw(sklep, "koszyk", Tekst("koszykTxt", gm.panelSklep, ""));
        // For towar = "kafala", this sets the field kafalaT to the text kafalaTxt and adds the
        // buttons BtnDodajKafala and BtnWyciagnijKafala. dodaj and wyjmij are declared inside the
        // loop, so each lambda captures its own button and passes that button's transform.
        foreach (string towar in new[] { "woda", "kafala", "kieliszkowe", "pizza", "chleb", "kanapka" })
        {
            Ustaw(sklep, towar + "T", Tekst(towar + "Txt", gm.panelSklep, ""));
            string nazwa = char.ToUpper(towar[0]) + towar.Substring(1);
            GameObject dodaj = Przycisk("BtnDodaj" + nazwa, gm.panelSklep, null);
            dodaj.GetComponent<Button>().onClick = () => sklep.DodajDoKosza(dodaj.transform);
            GameObject wyjmij = Przycisk("BtnWyciagnij" + nazwa, gm.panelSklep, null);
            wyjmij.GetComponent<Button>().onClick = () => sklep.WyjmijZKoszyka(wyjmij.transform);
        }
        Ustaw(sklep, "sumaTxt", Tekst("sumaTxt", gm.panelSklep, ""));
        pieniadze.txtWportfeluSklep = Tekst("txtWportfeluSklep", gm.panelSklep, "");
        Przycisk("BtnKupWybrane", gm.panelSklep, sklep.BtnKupWybrane);
        Przycisk("BtnOproznijKoszyk", gm.panelSklep, sklep.BtnOproznijKoszyk);

        // The eight zones fill a 3 by 3 grid around the start point with the centre left empty:
        // Dom is 40 to the right, Drzwi 40 to the left, Praca 40 above, and so on. Zones are 20 by
        // 20 and the player is 10 by 10, so no zone overlaps the player at the start.
        Strefa("Dom", -368f, 112f);
        Strefa("Drzwi", -448f, 112f);
        Strefa("Praca", -408f, 152f);
        Strefa("Bank", -408f, 72f);
        Strefa("Silownia", -368f, 152f);
        Strefa("Pub", -448f, 152f);
        Strefa("Szkola", -448f, 72f);
        Strefa("Sklep", -368f, 72f);
    }

    /// <summary>
    /// A null rodzic makes a root object. aktywny sets only this object's own flag.
    /// </summary>
    static GameObject Obiekt(string nazwa, GameObject rodzic, bool aktywny = true)
    {
        GameObject obiekt = new GameObject(nazwa);
        obiekt.transform.parent = rodzic?.transform;
        obiekt.SetActive(aktywny);
        return obiekt;
    }

    static Text Tekst(string nazwa, GameObject rodzic, string tekst)
    {
        Text komponent = Obiekt(nazwa, rodzic).AddComponent<Text>();
        komponent.text = tekst;
        return komponent;
    }

    static GameObject Przycisk(string nazwa, GameObject rodzic, Action klik, bool aktywny = true)
    {
        GameObject przycisk = Obiekt(nazwa, rodzic, aktywny);
        // klik may be null, in which case the button does nothing when clicked.
        przycisk.AddComponent<Button>().onClick = klik;
        return przycisk;
    }

    // Panel budynku z przyciskiem wyjścia.
    static GameObject Budynek(string nazwa, GameObject rodzic, GameManager gm)
    {
        GameObject panel = Obiekt(nazwa, rodzic, false);
        Przycisk("BtnWyjdz", panel, gm.WyjdzZ);
        return panel;
    }

    // Strefa wyzwalacza z tagiem budynku, 20 na 20 jednostek.
    static void Strefa(string tag, float x, float y)
    {
        // The object name is Strefa plus the tag, for example StrefaSklep at (-368, 72). Zones are
        // root objects and stay active.
        GameObject strefa = Obiekt("Strefa" + tag, null);
        strefa.tag = tag;
        strefa.transform.position = new Vector3(x, y, 0f);
        strefa.AddComponent<Collider2D>().size = new Vector2(20f, 20f);
    }

    // Jak serializator Unity: pole ustawiane po nazwie, także prywatne.
    static void Ustaw(object komponent, string pole, object wartosc)
    {
        // GetField returns null for a misspelt or renamed field, which throws
        // NullReferenceException here when the scene is built. A value of the wrong type makes
        // SetValue throw ArgumentException.
        komponent.GetType().GetField(pole, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(komponent, wartosc);
    }
}
