/*
 * On contact with the player, adds one point through the scene's ScoreCounter and hides this
 * square. It turns back on two seconds after any trigger entry.
 */
using UnityEngine;

public class ScoreObstacle : MonoBehaviour
{
    ScoreCounter counter;
    void Start()
    {
        counter = FindObjectOfType<ScoreCounter>();
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {

          
           counter.Score_per_Square();
            gameObject.SetActive(false);
        }
        Invoke("SetActive", 2);
    }

    void SetActive()
    {
        gameObject.SetActive(true);
    }
}
