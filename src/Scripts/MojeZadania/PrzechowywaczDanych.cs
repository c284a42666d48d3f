/*
 * Saves and restores game state. F5 or the save button copies money, the job flag, knowledge, the
 * clock and the player stats into a snapshot object and writes it as JSON through SystemZapisu.
 * F6, the load button or Start read the newest save back into the same components. Inventory items
 * are stored as an array of separate JSON strings, and loading rebuilds a fresh inventory from
 * them. SystemZapisu owns the save folder, rotating numbered files and picking the newest one to
 * read.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrzechowywaczDanych : MonoBehaviour
{
    public Text infoTxt;

    Praca praca;
    Pieniadze pieniadze;
    Zegar zegar;
    public StatystykiGracza statystykiGracza;

    /// <summary>
    /// Snapshot that JsonUtility serializes; only its public fields are written, and item entries
    /// are nested JSON strings rather than objects.
    /// </summary>
    class ZapiszObiekty
    {
        public static ZapiszObiekty instancja;
        public float kasa;
        public bool zatrudniono;
        public float pktWiedzy;
        public double sekunda;
        public double minuta;
        public double godzina;
        public double dzien;
        public double miesiac;
        public double rok;
        public float zycie;
        public float napojenie;
        public float najedzenie;
        public float energia;
        public string[] przedmioty = new string[0];
    }

    ZapiszObiekty zapiszObiekty;
    string json;
    static string[] zapisListy;

    /// <summary>
    /// Praca, Pieniadze and Zegar must sit on the same GameObject as this component, while
    /// statystykiGracza comes from its public field.
    /// </summary>
    private void Awake()
    {
        DoWczytania();
    }
    private void Start()
    {
        // The folder is created first because Wczytaj lists files in it, and that listing throws
        // if the directory does not exist.
        SystemZapisu.Init();
        Wczytaj();
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.F5))
        {
            Zapisz();
        }

        if (Input.GetKeyDown(KeyCode.F6))
        {
            Wczytaj();
        }
    }
    void DoWczytania()
    {
        praca = GetComponent<Praca>();
        pieniadze = GetComponent<Pieniadze>();
        zegar = GetComponent<Zegar>();
    }

    public void BtnFnkWczytaj()
    {
        Wczytaj();
    }
    public void BtnZapisz()
    {
        Zapisz();
    }

    void Zapisz()
    {
        zapiszObiekty = new ZapiszObiekty()
        {
            kasa = pieniadze.posiadane,
            zatrudniono = praca.zatrudniony,
            pktWiedzy = statystykiGracza.wiedza,
            sekunda = zegar.sekunda,
            minuta = zegar.minuta,
            godzina = zegar.godzina,
            dzien = zegar.dzien,
            miesiac = zegar.miesiac,
            rok = zegar.rok,
            zycie = statystykiGracza.zycie,
            napojenie = statystykiGracza.napojenie,
            najedzenie = statystykiGracza.najedzenie,
            energia = statystykiGracza.energia
        };

        // Each item is turned into its own JSON string, so the save holds one string per inventory
        // entry.
        zapisListy = new string[Ekwipunek.instancja.listaPrzedmiotow.Count];
        for (int i = 0; i < Ekwipunek.instancja.listaPrzedmiotow.Count; i++)
        {
            zapisListy.SetValue(JsonUtility.ToJson(Ekwipunek.instancja.listaPrzedmiotow[i]), i);
        }
        zapiszObiekty.przedmioty = zapisListy;
        json = JsonUtility.ToJson(zapiszObiekty);
        SystemZapisu.Zapisz(json);
        infoTxt.text = "Zapisano pomyślnie.";
    }

    void Wczytaj()
    {
        string json = SystemZapisu.Wczytaj();
        if (json != null)
        {
            ZapiszObiekty dane = JsonUtility.FromJson<ZapiszObiekty>(json);
            pieniadze.posiadane = dane.kasa;
            praca.zatrudniony = dane.zatrudniono;
            statystykiGracza.wiedza = dane.pktWiedzy;
            zegar.sekunda = dane.sekunda;
            zegar.minuta = dane.minuta;
            zegar.godzina = dane.godzina;
            zegar.dzien = dane.dzien;
            zegar.miesiac = dane.miesiac;
            zegar.rok = dane.rok;
            statystykiGracza.zycie = dane.zycie;
            statystykiGracza.napojenie = dane.napojenie;
            statystykiGracza.najedzenie = dane.najedzenie;
            statystykiGracza.energia = dane.energia;
            // A new Ekwipunek replaces the static instance and is handed to the UI before items
            // are re-added, so each DodajPrzedmiot call raises an event the UI already listens to.
            GameManager.instancja.uiEkwipunek.UstawEkwipunek(new Ekwipunek());
            foreach (string przedmiot in dane.przedmioty)
            {
                Ekwipunek.instancja.DodajPrzedmiot(JsonUtility.FromJson<Przedmiot>(przedmiot));
            }
            infoTxt.text = "Wczytano pomyślnie.";
        }
        else
        {
            infoTxt.text = "Nie uało się odczytać zapisu!";
        }
    }
}

public static class SystemZapisu
{
    /// <summary>
    /// Saves live in a subfolder of the user's application-data directory.
    /// </summary>
    static readonly string FOLDER_ZAPISU = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "/OnlyLife_Zapisy/";
    public static void Init()
    {
        if(!System.IO.Directory.Exists(FOLDER_ZAPISU))
        {
            System.IO.Directory.CreateDirectory(FOLDER_ZAPISU);
        }
    }
    /// <summary>
    /// Writes to the first unused ZapisDanych_N.txt. If files 0 to 10 all exist, the count reaches
    /// 11, those eleven files are deleted, and the write goes to index 0 again.
    /// </summary>
    public static void Zapisz(string zapisString)
    {
        int plikNumer = 0;
        while(System.IO.File.Exists(FOLDER_ZAPISU + "ZapisDanych_" + plikNumer + ".txt"))
        {
            plikNumer++;
            if (plikNumer > 10)
            {
                for (int i = 0; i < plikNumer; i++)
                {
                    System.IO.File.Delete(FOLDER_ZAPISU + "ZapisDanych_" + i + ".txt");
                }
                plikNumer = 0;
            }
        }
        System.IO.File.WriteAllText(FOLDER_ZAPISU + "ZapisDanych_" + plikNumer + ".txt", zapisString);
    }

    public static string Wczytaj()
    {
        System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(FOLDER_ZAPISU);
        // Any .txt file in the folder is a candidate; the one with the latest LastWriteTime wins,
        // and null means no save was found.
        System.IO.FileInfo[] plikiInfo = directoryInfo.GetFiles("*.txt");
        System.IO.FileInfo plikInfo = null;
        foreach (System.IO.FileInfo i in plikiInfo)
        {
            if (plikInfo == null)
            {
                plikInfo = i;
            }
            else
            {
                if (i.LastWriteTime > plikInfo.LastWriteTime)
                {
                    plikInfo = i;
                }
            }
        }
        if (plikInfo != null)
        {
            return System.IO.File.ReadAllText(plikInfo.FullName);
        }
        else
        {
            return null;
        }
    }
}
