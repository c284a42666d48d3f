// Stand-in for the Unity engine: pętla gracza (Awake, Start, FixedUpdate, wyzwalacze, Update, korutyny), czas, klawisze,
// zasoby, aplikacja i ładowanie scen. Gospodarz (example/) buduje sceny, ustawia klawisze i woła Klatka().
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PetlaGracza
    {
        public static List<GameObject> obiekty = new List<GameObject>();
        internal static List<GameObject> doZniszczenia = new List<GameObject>();
        static HashSet<(Collider2D, Collider2D)> styki = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(Type, string), MethodInfo> metody = new Dictionary<(Type, string), MethodInfo>();

        public static void Klatka()
        {
            Obudz();
            foreach (MonoBehaviour zachowanie in Zachowania().Where(z => z.enabled && !z.wystartowany))
            {
                zachowanie.wystartowany = true;
                Wyslij(zachowanie, "Start");
            }
            foreach (MonoBehaviour zachowanie in Wlaczone())
            {
                // FixedUpdate runs exactly once per frame here, whereas Unity runs it as many
                // times as fixed steps fit into the elapsed time.
                Wyslij(zachowanie, "FixedUpdate");
            }
            Wyzwalacze();
            foreach (MonoBehaviour zachowanie in Wlaczone())
            {
                Wyslij(zachowanie, "Update");
            }
            foreach (MonoBehaviour zachowanie in Wlaczone())
            {
                // Each coroutine steps once per frame whatever it yields, whereas Unity waits on
                // yielded instructions such as WaitForSeconds. Coroutines of disabled behaviours
                // pause here but keep running in Unity.
                zachowanie.korutyny.RemoveAll(korutyna => !korutyna.MoveNext());
            }
            foreach (GameObject obiekt in doZniszczenia)
            {
                obiekt.transform.parent = null;
                Usun(obiekt);
            }
            doZniszczenia.Clear();
            SceneManagement.SceneManager.DokonczLadowanie();
            Time.time += Time.deltaTime;
            Input.poprzednie = new HashSet<KeyCode>(Input.wcisniete);
        }

        internal static void Zaladuj(Action budowaSceny)
        {
            obiekty.Clear();
            styki.Clear();
            budowaSceny();
            Obudz();
        }

        internal static void Obudz()
        {
            foreach (MonoBehaviour zachowanie in Zachowania().Where(z => !z.obudzony))
            {
                zachowanie.obudzony = true;
                Wyslij(zachowanie, "Awake");
            }
        }

        internal static void Usun(GameObject obiekt)
        {
            obiekty.Remove(obiekt);
            foreach (Transform dziecko in obiekt.transform)
            {
                Usun(dziecko.gameObject);
            }
        }

        static IEnumerable<MonoBehaviour> Zachowania()
        {
            foreach (GameObject obiekt in obiekty.ToArray())
            {
                foreach (MonoBehaviour zachowanie in obiekt.komponenty.OfType<MonoBehaviour>().ToArray())
                {
                    if (obiekt.activeInHierarchy)
                    {
                        yield return zachowanie;
                    }
                }
            }
        }

        static IEnumerable<MonoBehaviour> Wlaczone()
        {
            return Zachowania().Where(z => z.enabled && z.wystartowany);
        }

        static void Wyzwalacze()
        {
            List<Collider2D> zderzacze = obiekty.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider2D>()).Where(z => z != null && z.enabled).ToList();
            for (int i = 0; i < zderzacze.Count; i++)
            {
                for (int j = i + 1; j < zderzacze.Count; j++)
                {
                    Collider2D a = zderzacze[i], b = zderzacze[j];
                    // Overlap is a strict test on positions and sizes alone: colliders 1 wide at x
                    // 0 and 0.9 touch, while at 1.0 they do not. Unity would also need a
                    // Rigidbody2D and a trigger collider.
                    bool styk = Math.Abs(a.transform.position.x - b.transform.position.x) < (a.size.x + b.size.x) / 2
                        && Math.Abs(a.transform.position.y - b.transform.position.y) < (a.size.y + b.size.y) / 2;
                    if (styk ? styki.Add((a, b)) : styki.Remove((a, b)))
                    {
                        string wiadomosc = styk ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                        WyslijDoObiektu(a.gameObject, wiadomosc, b);
                        WyslijDoObiektu(b.gameObject, wiadomosc, a);
                    }
                }
            }
        }

        static void WyslijDoObiektu(GameObject obiekt, string wiadomosc, Collider2D inny)
        {
            foreach (MonoBehaviour zachowanie in obiekt.komponenty.OfType<MonoBehaviour>().ToArray())
            {
                Wyslij(zachowanie, wiadomosc, inny);
            }
        }

        // Wiadomości Unity szuka po nazwie, także wśród metod prywatnych.
        static void Wyslij(MonoBehaviour zachowanie, string wiadomosc, params object[] argumenty)
        {
            (Type, string) klucz = (zachowanie.GetType(), wiadomosc);
            if (!metody.TryGetValue(klucz, out MethodInfo metoda))
            {
                metody[klucz] = metoda = klucz.Item1.GetMethod(wiadomosc, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            metoda?.Invoke(zachowanie, BindingFlags.DoNotWrapExceptions, null, argumenty, null);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 here, whereas Unity's deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        None, Escape, G, E, R, F5, F6, LeftShift, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    // Gospodarz ustawia wciśnięte klawisze przed każdą klatką.
    public static class Input
    {
        public static HashSet<KeyCode> wcisniete = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> poprzednie = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return wcisniete.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return wcisniete.Contains(key) && !poprzednie.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            // Gives -1, 0 or 1 at once with no smoothing, and any name other than Horizontal reads
            // the vertical arrows. Unity smooths axes and throws for an axis name that is not set
            // up.
            return axisName == "Horizontal" ? Os(KeyCode.RightArrow, KeyCode.LeftArrow) : Os(KeyCode.UpArrow, KeyCode.DownArrow);
        }

        static float Os(KeyCode dodatni, KeyCode ujemny)
        {
            return (GetKey(dodatni) ? 1f : 0f) - (GetKey(ujemny) ? 1f : 0f);
        }
    }

    public static class Resources
    {
        static Dictionary<string, Object> zasoby = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return zasoby.GetValueOrDefault(path);
        }

        // Zasób nie należy do sceny i nie dostaje wiadomości; dostają je jego kopie.
        public static void Dodaj(string sciezka, GameObject zasob)
        {
            zasoby[sciezka] = zasob;
            PetlaGracza.Usun(zasob);
        }
    }

    public static class Application
    {
        public static bool isPlaying = true;

        public static string streamingAssetsPath
        {
            get { return AppContext.BaseDirectory + "StreamingAssets"; }
        }

        public static void Quit()
        {
            isPlaying = false;
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    // Sceny rejestruje gospodarz pod numerami, jak w ustawieniach budowania Unity.
    public static class SceneManager
    {
        public static Dictionary<int, Action> sceny = new Dictionary<int, Action>();
        static int? doZaladowania;
        static int numerAsynchroniczny;
        static AsyncOperation operacja;

        public static void LoadScene(int sceneBuildIndex)
        {
            doZaladowania = sceneBuildIndex;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            numerAsynchroniczny = sceneBuildIndex;
            return operacja = new AsyncOperation();
        }

        internal static void DokonczLadowanie()
        {
            if (operacja != null && operacja.progress >= 0.9f)
            {
                operacja.isDone = true;
                operacja = null;
                doZaladowania = numerAsynchroniczny;
            }
            else if (operacja != null)
            {
                operacja.progress = Math.Min(0.9f, operacja.progress + 0.3f);
            }
            if (doZaladowania is int numer)
            {
                doZaladowania = null;
                PetlaGracza.Zaladuj(sceny[numer]);
            }
        }
    }
}
