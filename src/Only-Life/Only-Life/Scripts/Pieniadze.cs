/*
 * Formats the player's money into the HUD label and the shop wallet label, with a space between
 * thousands and the rest.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pieniadze : MonoBehaviour
{
    public float posiadane;
    float ostatnieWyw;
    public Text txtKasa;
    public Text txtWportfeluSklep;

    void Start()
    {

    }

    void Update()
    {
        if (Time.time - ostatnieWyw >= 0.2f)
        {
            SprawdzanieStanuKonta();
        }
    }

    public void SprawdzanieStanuKonta()
    {
        int tysiace = 0;

        // 1005 gives tysiace 1 and reszta "005", shown as "1 005$". 1234.5 gives "1 234.5$". Below
        // 1000 the float's default text is used.
        if (posiadane >= 1000)
        {
            tysiace = (int)(posiadane / 1000);
            string reszta = (posiadane - tysiace * 1000).ToString("000.##");
            txtKasa.text = "Kasa: " + tysiace + " " + reszta + "$";
            txtWportfeluSklep.text = "W portfelu: " + tysiace + " " + reszta + "$";
        }
        else
        {
            txtKasa.text = "Kasa: " + posiadane + "$";
            txtWportfeluSklep.text = "W portfelu: " + posiadane + "$";
        }
    }
}
