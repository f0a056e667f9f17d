/*
 * Moves this object left at speed units per second and turns off r once r's x position reaches -11
 * or less.
 */
using UnityEngine;


public class MoveObstacle : MonoBehaviour
{
    public GameObject r;
    public float speed = 3.5f;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       transform.Translate(Vector3.left * Time.deltaTime * speed);
        if (r.transform.position.x <= -11)
        {
            r.SetActive(false);
        }

    }
}
