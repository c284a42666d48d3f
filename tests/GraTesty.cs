/*
 * Plays the game end to end by passing text commands to Gospodarz.Polecenie, then checks the
 * returned screen dump, engine state such as PetlaGracza.obiekty and Application.isPlaying, the
 * game's singletons and the save files on disk. The static constructor redirects the per-user
 * config folder once per process. The instance constructor, which xUnit runs before every test,
 * wipes the saves, fixes the culture and restarts through Gospodarz.Uruchom. Graj joins the output
 * of several commands, and Ekran, Panele and Wartosci read the dump. DoMiasta and DoSklepu walk to
 * shared starting points, after which each scenario sets fields directly and asserts.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// Każdy test gra przez przykład (jego sceny, klawisze i kliknięcia); silnik to jeden statyczny świat, więc testy idą po kolei.
public class GraTesty
{
    /// <summary>
    /// The folder the game is expected to save into, under the redirected config folder; tests
    /// count and delete its files.
    /// </summary>
    static readonly string folderZapisow;

    static GraTesty()
    {
        // On Unix, .NET resolves the ApplicationData folder from XDG_CONFIG_HOME. Pointing it at a
        // temp folder named by process id keeps saves out of the real user profile and apart from
        // other test processes.
        string konfiguracja = Path.Combine(Path.GetTempPath(), "OnlyLifeTesty" + Environment.ProcessId);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", konfiguracja);
        Directory.CreateDirectory(konfiguracja); // ApplicationData jest pusty, gdy folderu nie ma
        folderZapisow = Path.Combine(konfiguracja, "OnlyLife_Zapisy");
    }

    public GraTesty()
    {
        // Screen text such as "0.5$" or "Zycie: 0.90" is compared literally, so number formatting
        // must not follow the machine's culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Removing the saves makes every test start with none; the save test relies on the first
        // city load failing to read one.
        if (Directory.Exists(folderZapisow))
        {
            Directory.Delete(folderZapisow, true);
        }
        Gospodarz.Uruchom();
    }

    /// <summary>
    /// Runs each command in order and concatenates their outputs. Only ekran is relied on to print;
    /// the assertions written as Graj(...) + Panele() hold only if the other commands return an
    /// empty string.
    /// </summary>
    static string Graj(params string[] polecenia)
    {
        return string.Concat(polecenia.Select(Gospodarz.Polecenie));
    }

    static string Ekran()
    {
        return Gospodarz.Polecenie("ekran");
    }

    static string Panele()
    {
        // The first line of the dump lists the open panels and reads just "Panele:" when none is
        // open.
        return Ekran().Split('\n')[0].Trim();
    }

    static void DoMiasta()
    {
        // If the click starts the stub's asynchronous load at once, progress goes 0.3, 0.6 and 0.9
        // over three frames and the fourth completes the load, so five frames leave one spare.
        Graj("kliknij BtnGraj", "klatki 5");
    }

    static T Komponent<T>()
    {
        // Game components are fetched from the object held in GameManager.instancja.
        return GameManager.instancja.GetComponent<T>();
    }

    static string[] Wartosci(string ekran, string nazwa)
    {
        // Picks the values of every dump line shaped "  name: value". The substring skips two
        // spaces, the name, the colon and a space, so "  iloscTxt: 2" gives "2" (offset 8 + 4 =
        // 12), and a line ending after the colon gives an empty string.
        return ekran.Split('\n').Where(l => l.StartsWith("  " + nazwa + ": ")).Select(l => l.Substring(nazwa.Length + 4)).ToArray();
    }

    static void DoSklepu(float kasa, params string[] towary)
    {
        // Walking down-right for 40 frames reaches the shop. Money is set only afterwards, then
        // one add click is made per listed item, so a repeated name puts that item in the cart
        // twice.
        Graj("trzymaj DownArrow+RightArrow 40");
        Komponent<Pieniadze>().posiadane = kasa;
        Graj(towary.Select(towar => "kliknij BtnDodaj" + towar).ToArray());
    }

    [Fact]
    public void MenuGrajPokazujeLadowanieIOtwieraMiastoAWyjdzKonczyGre()
    {
        // The bar reads 0 right after the click. One frame later the stub's progress is 0.3, shown
        // as 33%, which is 0.3 of the 0.9 at which loading completes.
        Assert.Contains("pasekLadowania: 0.00", Graj("kliknij BtnGraj", "ekran"));
        Assert.Contains("postepTxt: 33%", Graj("klatki 1", "ekran"));
        Graj("klatki 4");
        // After the remaining frames the city scene is loaded; this is detected by an object
        // carrying RuchGracza.
        Assert.Contains(PetlaGracza.obiekty, o => o.GetComponent<RuchGracza>() != null);
        Assert.Contains("BtnZapisz", Ekran());

        // Restarting returns to the menu so that its exit button can be checked.
        Gospodarz.Uruchom();
        Graj("kliknij BtnWyjdz");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void StrefaOtwieraPanelABudynekZatrzymujeRuchDoWyjscia()
    {
        DoMiasta();
        // Forty frames north reach the job zone. The next assertions show that holding Down with
        // that panel open leaves the player's position unchanged until BtnWyjdz is clicked.
        Assert.Equal("Panele: panelPraca", Graj("trzymaj UpArrow 40") + Panele());
        Vector3 pozycja = RuchGracza.instancja.transform.position;
        Graj("trzymaj DownArrow 20");
        Assert.Equal(pozycja, RuchGracza.instancja.transform.position);

        // After leaving, the player walks between zones: south is empty, east is the flat, back
        // west is empty, and further west is the door, whose panel shows no break-in button here.
        Graj("kliknij BtnWyjdz", "trzymaj DownArrow 40");
        Assert.Equal("Panele:", Panele());
        Assert.Equal("Panele: panelMieszkanie", Graj("trzymaj RightArrow 40") + Panele());
        Assert.Equal("Panele:", Graj("trzymaj LeftArrow 40") + Panele());
        Assert.Equal("Panele: panelDrzwi", Graj("trzymaj LeftArrow 40") + Panele());
        Assert.DoesNotContain("BtnWlamywanie", Ekran());
        Assert.Equal("Panele:", Graj("trzymaj RightArrow 40") + Panele());
    }

    [Fact]
    public void EscapePauzujeAZPauzyWracaDoMenuLubKonczyGre()
    {
        DoMiasta();
        // Escape toggles the pause panel on and then off.
        Assert.Equal("Panele: panelPauzy", Graj("wcisnij Escape") + Panele());
        Assert.Equal("Panele:", Graj("wcisnij Escape") + Panele());
        // LoadScene only records the scene, which is built at the end of the next frame, so one
        // frame is enough to be back in the menu.
        Graj("wcisnij Escape", "kliknij BtnWyjdzMenu", "klatki 1");
        Assert.Contains("Przyciski: BtnGraj", Ekran());

        DoMiasta();
        Graj("wcisnij Escape", "kliknij BtnWyjdzPulpit");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void SenDopieroOd20PrzenosiNaNastepnyDzien7IOdnawiaEnergie()
    {
        DoMiasta();
        Graj("trzymaj RightArrow 40", "kliknij BtnWejdzDoMieszkania");
        Zegar zegar = Komponent<Zegar>();
        // Before 20:00 the sleep button only shows a refusal, and the day stays 1.
        Assert.Contains("spanieTxt: Info: Jeszcze nie można spać", Graj("kliknij BtnSpij") + Ekran());
        Assert.Equal(1d, zegar.dzien);

        // With the hour at 20 and energy at 10, one frame updates the hint. Sleeping then moves to
        // day 2 at 7:00 and refills energy to above 99.
        zegar.godzina = 20;
        StatystykiGracza.instancja.energia = 10;
        Assert.Contains("spanieTxt: Zzz: Można iść spać", Graj("klatki 1") + Ekran());
        Graj("kliknij BtnSpij");
        Assert.Equal((2d, 7d), (zegar.dzien, zegar.godzina));
        Assert.True(StatystykiGracza.instancja.energia > 99f);
    }

    [Fact]
    public void PracaZatrudnieniePracaWyjscieIZwolnienie()
    {
        DoMiasta();
        // Hiring and two work clicks earn 0.5$: at zero knowledge the intern rate is 0.25 per
        // click, as the knowledge-level table below also checks.
        Graj("trzymaj UpArrow 40", "kliknij BtnZatrudnij", "kliknij BtnPracuj", "kliknij BtnPracuj", "klatki 1");
        string ekran = Ekran();
        Assert.Contains("txtZarobione: Zarobione: 0.5$", ekran);
        Assert.Contains("txtKasa: Kasa: 0.5$", ekran);
        Assert.Contains("Status pracownika: Stażysta", ekran);
        // One more click at the intern rate gives 1004.75 + 0.25 = 1005, shown with a space
        // grouping the thousands.
        Komponent<Pieniadze>().posiadane = 1004.75f;
        Assert.Contains("txtKasa: Kasa: 1 005$", Graj("kliknij BtnPracuj", "klatki 1") + Ekran());
        Assert.Equal(1005f, Komponent<Pieniadze>().posiadane);

        // Walking out and back resets the earned amount to 0$. After firing, BtnZatrudnij is the
        // only job button left, and the trailing newline ensures nothing follows it.
        Graj("kliknij BtnWyjdz", "trzymaj DownArrow 40", "trzymaj UpArrow 40");
        Assert.Contains("Zarobione: 0$", Ekran());
        Assert.Contains("Przyciski: BtnZapisz, BtnFnkWczytaj, BtnWyjdz, BtnZatrudnij\n", Graj("kliknij BtnZwolnij") + Ekran());
    }

    [Fact]
    public void SklepKoszykSumaZakupIOproznianie()
    {
        DoMiasta();
        // With no money, the cart takes two waters and a pizza. Withdrawing the pizza and the
        // absent bread leaves the two waters, and the failed purchase leaves the inventory empty.
        DoSklepu(0f, "Woda", "Woda", "Pizza");
        Graj("kliknij BtnWyciagnijPizza", "kliknij BtnWyciagnijChleb");
        string ekran = Ekran();
        Assert.Contains("koszykTxt: Zakupy w koszyku: 2", ekran);
        Assert.Contains("Ilość w koszyku: 2szt.", ekran);
        Assert.Contains("sumaTxt: Suma: brak środków na koncie!", ekran);
        Graj("kliknij BtnKupWybrane");
        Assert.Empty(Ekwipunek.instancja.listaPrzedmiotow);

        // Two waters cost 6.5, so 3.25 each. Buying leaves 3.5, and one more water leaves 0.25,
        // stacked into a single slot of 3.
        Komponent<Pieniadze>().posiadane = 10f;
        Assert.Contains("sumaTxt: Suma: 6.5$", Graj("klatki 1") + Ekran());
        Graj("kliknij BtnKupWybrane", "kliknij BtnDodajWoda", "kliknij BtnKupWybrane");
        Assert.Equal(0.25f, Komponent<Pieniadze>().posiadane);
        Assert.Equal(3, Ekwipunek.instancja.listaPrzedmiotow.Single().ilosc);

        // Emptying clears the cart, and so does leaving the shop and walking back in.
        Assert.Contains("Zakupy w koszyku: 0", Graj("kliknij BtnDodajChleb", "kliknij BtnOproznijKoszyk") + Ekran());
        Graj("kliknij BtnDodajChleb", "kliknij BtnWyjdz", "trzymaj UpArrow+LeftArrow 40", "trzymaj DownArrow+RightArrow 40");
        Assert.Contains("Zakupy w koszyku: 0", Ekran());
    }

    [Fact]
    public void EkwipunekJedenSlotNaRodzajAStatystykiPodR()
    {
        DoMiasta();
        DoSklepu(100f, "Woda", "Woda", "Pizza");
        Graj("kliknij BtnKupWybrane", "kliknij BtnWyjdz");
        // E opens the inventory. The two waters share one slot whose count reads 2, and the second
        // count line is empty.
        string ekran = Graj("wcisnij E") + Ekran();
        Assert.StartsWith("Panele: panelEkwipunek", ekran);
        Assert.Equal(new[] { "2", "" }, Wartosci(ekran, "iloscTxt"));

        // R shows the statistics, and Escape from there opens the pause panel.
        Assert.Contains("txtWiedza: Wiedza: 0pkt", Graj("wcisnij R") + Ekran());
        Assert.Equal("Panele: panelPauzy", Graj("wcisnij Escape") + Panele());
    }

    [Fact]
    public void PaskiPotrzebIEnergiaGOdbieraZycieSmiercKasujeZapisy()
    {
        DoMiasta();
        // F5 creates a save so that the death path below has a file to delete; after one G the
        // dump shows life at 0.90.
        Graj("klatki 20", "wcisnij G", "wcisnij F5");
        Assert.Contains("Zycie: 0.90", Ekran());
        Assert.True(StatystykiGracza.instancja.energia < 100f);
        StatystykiGracza.instancja.energia = 0f;
        Graj("klatki 1");
        // One frame at zero energy lowers life below 90 and leaves energy at 0, not negative.
        Assert.Equal((0f, true), (StatystykiGracza.instancja.energia, StatystykiGracza.instancja.zycie < 90f));

        // Nine more G presses open the death panel. Escape and one frame return to the menu, and
        // by then the save folder is empty.
        Graj(Enumerable.Repeat("wcisnij G", 9).ToArray());
        Assert.Equal("Panele: panelSmierci", Panele());
        Graj("wcisnij Escape", "klatki 1");
        Assert.Contains("Przyciski: BtnGraj", Ekran());
        Assert.Empty(Directory.GetFiles(folderZapisow));
    }

    [Fact]
    public void ZegarIKalendarzPrzewijajaMinutyGodzinyDniMiesiaceILata()
    {
        DoMiasta();
        Zegar zegar = Komponent<Zegar>();
        // Each call zeroes the seconds before applying its change, runs one frame and returns the
        // dump, so only the changed field rolls over.
        Func<Action, string> po = zmiana => { zegar.sekunda = 0; zmiana(); return Graj("klatki 1") + Ekran(); };
        // From 06:00, seconds set to 54 pass 60 within one frame and add a minute.
        Assert.Contains("zegarTxt: Godzina: 06:01", po(() => zegar.sekunda = 54));
        // Sixty minutes carry into the hour, and 24 hours carry into day 2.
        Assert.Contains("zegarTxt: Godzina: 07:00", po(() => zegar.minuta = 60));
        Assert.Contains("kalendarzTxt: Dzień: 2  Miesiąc: 1  Rok: 2022", po(() => zegar.godzina = 24));
        // For January, February and April (31, 28 and 30 days), the month's last day stays put
        // after a frame, while one day more wraps to day 1 of the next month.
        foreach ((double miesiac, double ostatni) in new[] { (1d, 31d), (2d, 28d), (4d, 30d) })
        {
            po(() => { zegar.miesiac = miesiac; zegar.dzien = ostatni; });
            Assert.Equal((ostatni, miesiac), (zegar.dzien, zegar.miesiac));
            Assert.Contains("Dzień: 1  Miesiąc: " + (miesiac + 1), po(() => zegar.dzien = ostatni + 1));
        }
        // Month 13 wraps to January of the next year, 2023.
        Assert.Contains("Miesiąc: 1  Rok: 2023", po(() => { zegar.miesiac = 13; zegar.dzien = 1; }));
    }

    [Fact]
    public void SzkolaLekturaPokazujePytanieOdpowiedz2LosujeWyjscieChowa()
    {
        // Questions come from Pytania.txt beside the program. The test rewrites that shared file,
        // so the finally block restores it even if an assertion fails.
        string plik = Path.Combine(Application.streamingAssetsPath, "Pytania.txt");
        string[] pytania = File.ReadAllLines(plik);
        DoMiasta();
        string ekran = Graj("trzymaj DownArrow+LeftArrow 40", "kliknij BtnPrzeczytajLekture") + Ekran();
        string pytanie = Wartosci(ekran, "pytanieTxt").Single();
        Assert.Contains(pytanie, pytania);
        Assert.Contains("Przyciski: BtnZapisz, BtnFnkWczytaj, BtnOdpowiedz1, BtnOdpowiedz2, BtnOdpowiedz3, BtnWyjdz\n", ekran);
        Func<int, string> odpowiedz2 = i => Wartosci(Graj("kliknij BtnOdpowiedz2") + Ekran(), "pytanieTxt").Single();
        // Thirty answers with button 2 must produce at least one different question; with the file
        // cut to its first line, every draw returns that line.
        Assert.Contains(Enumerable.Range(0, 30).Select(odpowiedz2), inne => inne != pytanie);
        File.WriteAllLines(plik, pytania.Take(1));
        try
        {
            Assert.All(Enumerable.Range(0, 10).Select(odpowiedz2), p => Assert.Equal(pytania[0], p));
        }
        finally
        {
            File.WriteAllLines(plik, pytania);
        }

        // Walking away and back hides the question but shows the reading button again.
        Assert.DoesNotContain("pytanieTxt", Graj("kliknij BtnWyjdz", "trzymaj UpArrow+RightArrow 40", "trzymaj DownArrow+LeftArrow 40") + Ekran());
        Assert.Contains("BtnPrzeczytajLekture", Ekran());
    }

    [Fact]
    public void ZapisIWczytanieZTowaremWEkwipunkuIPrzyStarcieMiasta()
    {
        DoMiasta();
        // With the saves wiped in the constructor, the first city load reports that no save could
        // be read.
        Assert.Contains("infoTxt: Nie uało się odczytać zapisu!", Ekran());
        DoSklepu(20f, "Woda");
        Graj("kliknij BtnKupWybrane", "kliknij BtnWyjdz");
        Komponent<Praca>().zatrudniony = true;
        StatystykiGracza.instancja.wiedza = 3f;
        StatystykiGracza.instancja.zycie = 55f;
        Komponent<Zegar>().godzina = 15;
        Assert.Contains("infoTxt: Zapisano pomyślnie.", Graj("wcisnij F5") + Ekran());
        // F5 writes exactly one file.
        Assert.Single(Directory.GetFiles(folderZapisow));

        // Every saved value is then changed and bread is added, so the load must restore each one;
        // the inventory comes back as one water, without the bread.
        Komponent<Pieniadze>().posiadane = 0f;
        Komponent<Praca>().zatrudniony = false;
        StatystykiGracza.instancja.wiedza = 0f;
        StatystykiGracza.instancja.zycie = 100f;
        Komponent<Zegar>().godzina = 9;
        Ekwipunek.instancja.DodajPrzedmiot(new Przedmiot("chleb", 35, 2, 3.75f, 1, Przedmiot.TypPrzedmiotu.chleb));
        Assert.Contains("infoTxt: Wczytano pomyślnie.", Graj("kliknij BtnFnkWczytaj") + Ekran());
        Assert.Equal("woda 1", Ekwipunek.instancja.listaPrzedmiotow.Select(p => p.nazwa + " " + p.ilosc).Single());
        // A fresh start loads the save on entering the city, restoring money of 20 - 3.25 = 16.75,
        // the other saved fields and a single inventory slot.
        Gospodarz.Uruchom();
        DoMiasta();
        Assert.Contains("infoTxt: Wczytano pomyślnie.", Ekran());
        Assert.Single(Wartosci(Graj("wcisnij E") + Ekran(), "iloscTxt"));
        Assert.Equal((16.75f, true, 3f, 55f, 15d), (Komponent<Pieniadze>().posiadane, Komponent<Praca>().zatrudniony,
            StatystykiGracza.instancja.wiedza, StatystykiGracza.instancja.zycie, Komponent<Zegar>().godzina));
    }

    [Fact]
    public void PoziomyWiedzyWyznaczajaStatusIStawke()
    {
        DoMiasta();
        Graj("trzymaj UpArrow 40", "kliknij BtnZatrudnij");
        Pieniadze pieniadze = Komponent<Pieniadze>();
        // Each row gives a knowledge value with the status and per-click pay it should produce.
        // The values 1.9 and 2 check the first step's lower bound, and the newline stops a status
        // from matching as the start of a longer one.
        foreach ((float wiedza, string status, float stawka) in new[] { (1.9f, "Stażysta", 0.25f), (2f, "Pracownik niższej klasy", 0.5f),
            (3f, "Normalny pracownik", 1f), (7f, "Kierownik zespołu", 1.5f), (12f, "Szef oddziału", 2f), (18f, "Prezes wydziału", 2.5f),
            (25f, "Majster Klepka", 3f) })
        {
            StatystykiGracza.instancja.wiedza = wiedza;
            // Money is zeroed so that one work click leaves exactly the rate.
            pieniadze.posiadane = 0f;
            Assert.Contains("Status pracownika: " + status + "\n", Graj("kliknij BtnPracuj", "klatki 1") + Ekran());
            Assert.Equal(stawka, pieniadze.posiadane);
        }
    }

    [Fact]
    public void NarzedziaIBronNieStakujaSieAResztaTak()
    {
        // A bare Ekwipunek is used without any scene; each type gets an item of quantity 2 and
        // then one of quantity 1 (the fifth constructor argument).
        Ekwipunek ekwipunek = new Ekwipunek();
        foreach (Przedmiot.TypPrzedmiotu typ in new[] { Przedmiot.TypPrzedmiotu.woda, Przedmiot.TypPrzedmiotu.narzedzia, Przedmiot.TypPrzedmiotu.bron })
        {
            ekwipunek.DodajPrzedmiot(new Przedmiot(typ.ToString(), 0, 0, 1f, 2, typ));
            ekwipunek.DodajPrzedmiot(new Przedmiot(typ.ToString(), 0, 0, 1f, 1, typ));
        }
        ekwipunek.DodajPrzedmiot(new Przedmiot("pizza", 0, 0, 1f, 0, Przedmiot.TypPrzedmiotu.pizza));
        // Water merges into 3, tools and weapons keep one slot per item, and the pizza with
        // quantity 0 is not listed.
        Assert.Equal(new[] { "woda 3", "narzedzia 2", "narzedzia 1", "bron 2", "bron 1" }, ekwipunek.WezListePrzedmiotow().Select(p => p.nazwa + " " + p.ilosc));
    }

    [Fact]
    public void WczytujeNajnowszyZapisAPoDziesieciuZaczynaOdNowa()
    {
        // Sleeping 20 ms makes each save later than the one before, and Wczytaj must return the
        // newest. The folder holds 1 to 11 files after saves one to eleven, and the twelfth save
        // leaves only one.
        SystemZapisu.Init();
        for (int i = 0; i <= 11; i++)
        {
            Thread.Sleep(20);
            SystemZapisu.Zapisz("zapis " + i);
            Assert.Equal("zapis " + i, SystemZapisu.Wczytaj());
            Assert.Equal(i < 11 ? i + 1 : 1, Directory.GetFiles(folderZapisow).Length);
        }
    }
}
