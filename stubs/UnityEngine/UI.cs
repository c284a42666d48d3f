// Stand-in for the Unity engine: elementy interfejsu (UnityEngine.UI) na bazie UIBehaviour (UnityEngine.EventSystems).
using System;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : EventSystems.UIBehaviour
    {
        public string text;
    }

    public class Slider : EventSystems.UIBehaviour
    {
        public float value;
    }

    public class Image : EventSystems.UIBehaviour
    {
        public Sprite sprite;
    }

    // Kliknięcie woła to, co scena podpięła pod przycisk.
    public class Button : EventSystems.UIBehaviour
    {
        public Action onClick;
    }
}
