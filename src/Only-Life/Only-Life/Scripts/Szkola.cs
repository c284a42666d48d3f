/*
 * Loads one random line from StreamingAssets/Pytania.txt into the question text.
 * BtnPrzeczytajLekture switches the panel to question view. The three answer buttons go through
 * Sprawdzanie, where answer 2 runs Start again to pick a new line. GameManager clears the view
 * flag when the player leaves.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class Szkola : MonoBehaviour {

    [SerializeField]
    int numerOdpowiedzi;
    /// <summary>
    /// True means question view, false means reading view.
    /// </summary>
    public bool wyswietlonoPytanie;

    public GameObject panelSzkola;
    public GameObject BtnOdpowiedz;
    public GameObject BtnOdpowiedz1;
    public GameObject BtnOdpowiedz2;
    public Text Tekst;

    public GameManager gameManager;

    void Awake()
    {
    }

    void Start()
    {
        wyswietlonoPytanie = false;

        string[] linie = File.ReadAllLines(Application.streamingAssetsPath + "/Pytania.txt");
        // Random.Range with ints leaves out the upper bound, so the index falls between 0 and
        // Length − 1.
        int rand = Random.Range(0, linie.Length);
        UstawPytanie(rand, linie);


    }

    void Update()
    {
    }

    void UstawPytanie(int losowa, string[] linie)
    {
            Tekst.text = linie[losowa];
    }

    public void BtnPrzeczytajLekture()
    {
        wyswietlonoPytanie = true; 

        WyswietlPytanie();
    }

    public void btnOdpowiedz1()
    {
        numerOdpowiedzi = 1;
        Sprawdzanie(numerOdpowiedzi);
    }

    public void btnOdpowiedz2()
    {
        numerOdpowiedzi = 2;
        Sprawdzanie(numerOdpowiedzi);
    }

    public void btnOdpowiedz3()
    {
        numerOdpowiedzi = 3;
        Sprawdzanie(numerOdpowiedzi);
    }

    /// <summary>
    /// False shows panel children 0 to 2 and hides the question and answers; true does the reverse.
    /// </summary>
    public void WyswietlPytanie()
    {
        if(wyswietlonoPytanie == false)
        {
            BtnOdpowiedz.SetActive(false);
            BtnOdpowiedz1.SetActive(false);
            BtnOdpowiedz2.SetActive(false);
            Tekst.gameObject.SetActive(false);
            panelSzkola.transform.GetChild(0).gameObject.SetActive(true);
            panelSzkola.transform.GetChild(1).gameObject.SetActive(true);
            panelSzkola.transform.GetChild(2).gameObject.SetActive(true);
        }
        else
        {
            BtnOdpowiedz.SetActive(true);
            BtnOdpowiedz1.SetActive(true);
            BtnOdpowiedz2.SetActive(true);
            Tekst.gameObject.SetActive(true);
            panelSzkola.transform.GetChild(0).gameObject.SetActive(false);
            panelSzkola.transform.GetChild(1).gameObject.SetActive(false);
            panelSzkola.transform.GetChild(2).gameObject.SetActive(false);
        }


    }

    void Sprawdzanie(int numOdp)
    {
        switch(numOdp)
        {
            case 1:
                Debug.Log("odpowiedz 1");
                break;
            case 2:
                Debug.Log("odpowiedz 2");
                // Start also sets wyswietlonoPytanie to false but does not call WyswietlPytanie,
                // so the view stays as it is until the next switch.
                Start();
                break;
            case 3:
                Debug.Log("odpowiedz 3");
                break;
        }
    }

    void BtnPoznajLudzi()
    {

    }

    void RozmawiajZeZnajomymi()
    {

    }

}
