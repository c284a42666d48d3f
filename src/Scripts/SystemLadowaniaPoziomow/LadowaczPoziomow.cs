/*
 * Loads a scene asynchronously while showing a panel with a progress bar and a percentage; other
 * code reaches it through the static instancja set in Awake.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LadowaczPoziomow : MonoBehaviour
{
    public static LadowaczPoziomow instancja;
    public GameObject panel;
    Text postepTxt;
    Slider pasek;

    private void Awake()
    {
        DoZaladowaniaAwake();
    }

    private void Start()
    {
        WykonanieStartowe();
    }

    private void DoZaladowaniaAwake()
    {
        instancja = this;
    }

    private void WykonanieStartowe()
    {
        panel.SetActive(true);
        // The label and slider are found by fixed child indexes, so the panel's hierarchy order
        // must match.
        postepTxt = panel.transform.GetChild(1).GetChild(1).GetChild(1).GetComponent<Text>();
        pasek = panel.transform.GetChild(1).GetComponent<Slider>();
        panel.SetActive(false);
    }

    public void ZaladujPoziom(int numerSceny)
    {
        StartCoroutine(ZaladujAsynchronalnie(numerSceny));
    }

    IEnumerator ZaladujAsynchronalnie(int numerSceny)
    {
        AsyncOperation operacja = SceneManager.LoadSceneAsync(numerSceny);

        panel.SetActive(true);

        while(!operacja.isDone)
        {
            // Unity reports progress up to 0.9 before activation, so dividing maps that to 0–1;
            // e.g. 0.45 shows 50%.
            float postep = Mathf.Clamp01(operacja.progress / 0.9f);
            pasek.value = postep;
            postepTxt.text = ((int)(postep*100)).ToString() + "%";
            yield return null;
        }
    }

}
