/*
 * Hides this pickup when the player touches it, and turns it back on two seconds after any trigger
 * entry.
 */
using UnityEngine;

public class FiveplusScore : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            gameObject.SetActive(false);
        }
        Invoke("SetActive", 2);
    }

    void SetActive()
    {
        gameObject.SetActive(true);
    }
}
