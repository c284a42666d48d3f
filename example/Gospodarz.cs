// Przykład: robi to, co w Unity robi gospodarz gry. Rejestruje obie sceny (Sceny.cs) i prefab gracza, kręci pętlą gracza
// zastępczego silnika (stubs/UnityEngine) i czyta polecenia ze standardowego wejścia, jedno w wierszu.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Gospodarz
{
    /// <summary>
    /// Runs until standard input ends or Application.isPlaying turns false. Only the exception
    /// types a malformed command raises (a bad number, an unknown key name, a missing argument) are
    /// caught and reported. Any other exception from a frame ends the program.
    /// </summary>
    static void Main()
    {
        Uruchom();
        string linia;
        while (Application.isPlaying && (linia = Console.ReadLine()) != null)
        {
            try
            {
                Console.Write(Polecenie(linia));
            }
            catch (Exception blad) when (blad is FormatException || blad is ArgumentException || blad is IndexOutOfRangeException)
            {
                Console.WriteLine("Błędne polecenie: " + linia + " (" + blad.Message + ")");
            }
        }
    }

    /// <summary>
    /// isPlaying must be set before Klatki, whose loop stops as soon as it is false. Both scene
    /// builders go into SceneManager.sceny before LoadScene(0). The player object is built here
    /// with a 10 by 10 collider and handed to Resources.Dodaj as "Gracz/Gracz". Creating it with
    /// new GameObject also puts it into PetlaGracza.obiekty.
    /// </summary>
    public static void Uruchom()
    {
        Application.isPlaying = true;
        Input.wcisniete.Clear();
        SceneManager.sceny[0] = Sceny.MenuGlowne;
        SceneManager.sceny[1] = Sceny.Miasto;

        GameObject gracz = new GameObject("Gracz");
        gracz.AddComponent<RuchGracza>();
        gracz.AddComponent<Collider2D>().size = new Vector2(10f, 10f);
        Resources.Dodaj("Gracz/Gracz", gracz);

        SceneManager.LoadScene(0);
        Klatki(2); // wczytanie sceny 0, potem jej pierwsza klatka
    }

    // Zwraca to, co polecenie wypisuje na ekran.
    public static string Polecenie(string linia)
    {
        // RemoveEmptyEntries drops repeated spaces, so an empty or blank line yields no words and
        // FirstOrDefault gives null.
        string[] slowa = linia.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (slowa.FirstOrDefault())
        {
            case null:
                return "";
            case "klatki":
                Klatki(slowa.Length > 1 ? int.Parse(slowa[1]) : 1);
                return "";
            case "wcisnij":
            case "trzymaj":
                // wcisnij and trzymaj share this path. For example, "trzymaj W+D 30" holds W and D
                // for 30 frames, then clears the set and runs one more frame so scripts see the
                // keys released. Without a count, the keys are held for one frame. A bad key name
                // throws before the set is replaced.
                Input.wcisniete = new HashSet<KeyCode>(slowa[1].Split('+').Select(klawisz => Enum.Parse<KeyCode>(klawisz)));
                Klatki(slowa.Length > 2 ? int.Parse(slowa[2]) : 1);
                Input.wcisniete.Clear();
                Klatki(1);
                return "";
            case "kliknij":
                // Several panels have buttons with the same name, such as BtnWyjdz and BtnOmin.
                // Only buttons active in the hierarchy count, and the first match in
                // PetlaGracza.obiekty wins.
                Button przycisk = Aktywne<Button>().FirstOrDefault(b => b.name == slowa[1]);
                if (przycisk == null)
                {
                    return "Nie ma aktywnego przycisku " + slowa[1] + "\n";
                }
                // Buttons wired with null do nothing here, but a frame still runs.
                przycisk.onClick?.Invoke();
                Klatki(1);
                return "";
            case "ekran":
                return Ekran();
            case "wyjdz":
                Application.Quit();
                return "";
        }
        return "Nieznane polecenie. Polecenia: klatki N, wcisnij KLAWISZ, trzymaj KLAWISZ[+KLAWISZ] N, kliknij PRZYCISK, ekran, wyjdz\n";
    }

    static void Klatki(int ile)
    {
        // Stops early if a frame ends play.
        for (int i = 0; i < ile && Application.isPlaying; i++)
        {
            PetlaGracza.Klatka();
        }
    }

    static IEnumerable<GameObject> AktywneObiekty()
    {
        return PetlaGracza.obiekty.Where(o => o.activeInHierarchy);
    }

    static IEnumerable<T> Aktywne<T>()
    {
        return AktywneObiekty().Select(o => o.GetComponent<T>()).Where(k => k != null);
    }

    static string Ekran()
    {
        StringBuilder ekran = new StringBuilder();
        // Any active object whose name starts with panel is listed, including nested ones such as
        // panelWnetrze.
        ekran.AppendLine("Panele: " + string.Join(", ", AktywneObiekty().Where(o => o.name.StartsWith("panel")).Select(o => o.name)));
        foreach (GameObject obiekt in AktywneObiekty())
        {
            if (obiekt.GetComponent<Text>() is Text tekst)
            {
                ekran.AppendLine("  " + obiekt.name + ": " + tekst.text);
            }
            if (obiekt.GetComponent<Slider>() is Slider pasek)
            {
                // Formatted with the current culture, so 0.5 prints as 0.50 or 0,50.
                ekran.AppendLine("  " + obiekt.name + ": " + pasek.value.ToString("0.00"));
            }
        }
        ekran.AppendLine("Przyciski: " + string.Join(", ", Aktywne<Button>().Select(b => b.name)));
        return ekran.ToString();
    }
}
