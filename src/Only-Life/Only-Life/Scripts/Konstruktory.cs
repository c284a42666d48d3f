/*
 * Groups item data: name, drink and food values, cost, quantity, and a flag.
 */
using UnityEngine;
using UnityEngine.UI;

class Konstruktory
{
    public struct Przedmiot
    {
        public string nazwa;
        public float napojenie;
        public float najedzenie;

        public int koszt;
        public int ilosc;

        public bool nlegalne;
    }
}
