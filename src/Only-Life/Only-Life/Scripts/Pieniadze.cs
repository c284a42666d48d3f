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

        if (posiadane >= 1000)
        {
            tysiace += 1;
            posiadane = 0f;
            txtKasa.text = "Kasa: " + tysiace + posiadane + "$";
            txtWportfeluSklep.text = "W portfelu: " + tysiace + posiadane + "$";
        }
        else
        {
            txtKasa.text = "Kasa: " + posiadane + "$";
            txtWportfeluSklep.text = "W portfelu: " + posiadane + "$";
        }
    }
}
