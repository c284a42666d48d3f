/*
 * Moves the player from the input axes and speeds up while Left Shift is held. Axes are read in
 * Update and applied in FixedUpdate. It passes trigger enter and exit events to GameManager.
 */
using UnityEngine;

public class RuchGracza : MonoBehaviour
{
    public static RuchGracza instancja;
    float limitSzybkosci = 0.6f;
    float szybkoscChodzenia = 37f;
    float szybkoscBiegania = 60f;


    Vector3 ruchDelta;

    float vertical;
    float horizontal;

    void Start()
    {
        // Set in Start, which GameManager's AktInst and DesAktInst depend on. The spawn position
        // is fixed here.
        instancja = this;
        transform.position = new Vector3(-408f, 112f, -1f);
    }

    void Update()
    {
        horizontal = Input.GetAxis("Horizontal");
        vertical = Input.GetAxis("Vertical");
        ruchDelta = new Vector3(horizontal, vertical, 0);
    }

    void FixedUpdate()
    {

        if (horizontal != 0 && vertical != 0)
        {
            horizontal *= limitSzybkosci;
            vertical *= limitSzybkosci;
        }

        // Running moves at 60 units per second and walking at 37, using the frame time.
        if (Input.GetKey(KeyCode.LeftShift))
            transform.Translate(ruchDelta * szybkoscBiegania * Time.deltaTime);
        else
            transform.Translate(ruchDelta * szybkoscChodzenia * Time.deltaTime);
    }
    /// <summary>
    /// The tag of the collider entered chooses which panel GameManager opens.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        GameManager.instancja.AktywacjaPanelu(collision.transform.tag);
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        // Leaving any trigger calls BtnOmin, whatever its tag.
        GameManager.instancja.BtnOmin();
    }

    
}
