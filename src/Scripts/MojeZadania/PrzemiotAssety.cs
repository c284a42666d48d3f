/*
 * Scene component holding item sprites behind a static Instance set in Awake; Przedmiot.WezSprite
 * reads them, so this object must exist before sprites are requested.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrzemiotAssety : MonoBehaviour
{
    public static PrzemiotAssety Instance { get; private set; }

    public Sprite pizzaSprite;
    public Sprite chlebSprite;
    public Sprite kanapkaSprite;
    public Sprite wodaSprite;
    public Sprite kafalaSprite;
    public Sprite kieliszkoweSprite;
    public Sprite papierosySprite;
    public Sprite narzeziaSprite;
    public Sprite bronSprite;

    void Awake()
    {
        PrzemiotAssety.Instance = this;
    }
}
