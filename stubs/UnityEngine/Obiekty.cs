// Stand-in for the Unity engine: obiekty sceny, ich komponenty i kopiowanie (Instantiate), tyle, ile wołają skrypty gry.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject wzor = original as GameObject ?? (original as Component).gameObject;
            GameObject kopia = Kopiuj(wzor, parent);
            PetlaGracza.Obudz();
            if (original is Component komponent)
            {
                return (T)(Object)kopia.komponenty[wzor.komponenty.IndexOf(komponent)];
            }
            return (T)(Object)kopia;
        }

        static GameObject Kopiuj(GameObject wzor, Transform rodzic)
        {
            GameObject kopia = new GameObject(wzor.name);
            kopia.tag = wzor.tag;
            kopia.SetActive(wzor.activeSelf);
            kopia.komponenty.Clear();
            foreach (Component komponent in wzor.komponenty)
            {
                Component nowy = komponent.Klon();
                nowy.gameObject = kopia;
                kopia.komponenty.Add(nowy);
            }
            kopia.transform = (Transform)kopia.komponenty[0];
            kopia.transform.parent = rodzic;
            foreach (Transform dziecko in wzor.transform)
            {
                Kopiuj(dziecko.gameObject, kopia.transform);
            }
            return kopia;
        }

        public static void Destroy(Object obj)
        {
            // Only GameObjects can be passed here, and a component throws InvalidCastException.
            // Unity's Destroy can also remove a single component.
            PetlaGracza.doZniszczenia.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> komponenty = new List<Component>();
        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform() { gameObject = this };
            komponenty.Add(transform);
            PetlaGracza.obiekty.Add(this);
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here, and no OnEnable or OnDisable runs, unlike in Unity.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component komponent in komponenty)
            {
                if (komponent is T szukany)
                {
                    return szukany;
                }
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T komponent = new T() { gameObject = this };
            if (komponent is Transform nowy)
            {
                // Jak w Unity: RectTransform zastępuje Transform obiektu.
                nowy.parent = transform.parent;
                transform.parent = null;
                komponenty[0] = transform = nowy;
            }
            else
            {
                komponenty.Add(komponent);
            }
            return komponent;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Klon()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component, IEnumerable
    {
        List<Transform> dzieci = new List<Transform>();
        Transform rodzic;
        public Vector3 position;

        public Transform parent
        {
            get { return rodzic; }
            set
            {
                rodzic?.dzieci.Remove(this);
                rodzic = value;
                rodzic?.dzieci.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return dzieci[index];
        }

        public Transform Find(string n)
        {
            // Only direct children are searched, by exact name, so a path such as a/b finds
            // nothing here. Unity's Find follows the path.
            return dzieci.Find(dziecko => dziecko.name == n);
        }

        public void Translate(Vector3 translation)
        {
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
        }

        public IEnumerator GetEnumerator()
        {
            return dzieci.ToArray().GetEnumerator();
        }

        internal override Component Klon()
        {
            Transform kopia = (Transform)base.Klon();
            kopia.dzieci = new List<Transform>();
            kopia.rodzic = null;
            return kopia;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool obudzony;
        internal bool wystartowany;
        internal List<IEnumerator> korutyny = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                korutyny.Add(routine);
            }
        }

        internal override Component Klon()
        {
            MonoBehaviour kopia = (MonoBehaviour)base.Klon();
            kopia.obudzony = false;
            kopia.wystartowany = false;
            kopia.korutyny = new List<IEnumerator>();
            return kopia;
        }
    }

    // Wyzwalacz: prostokąt o rozmiarze size wokół pozycji obiektu.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Sprite : Object
    {
    }
}
