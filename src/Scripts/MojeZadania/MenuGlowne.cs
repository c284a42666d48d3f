/*
 * Main-menu button handlers: play asks the shared level loader for scene index 1, and exit quits
 * the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuGlowne : MonoBehaviour
{
    private void Start()
    {
        
    }
    private void Update()
    {
        
    }

    public void BtnGraj()
    {
        LadowaczPoziomow.instancja.ZaladujPoziom(1); // Wczytanie planszy do gry.
    }

    public void BtnTworcy()
    {

    }
    public void BtnWyjdz()
    {
        Application.Quit();
    }
}
