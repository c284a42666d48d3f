/*
 * Empty component with no behaviour of its own.
 */
using UnityEngine;

public class Kasyno : MonoBehaviour
{

    void Start()
    {

    }


    void Update()
    {
    }
}
