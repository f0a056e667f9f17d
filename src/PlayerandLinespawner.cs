/*
 * When the scene starts, creates the player at (0, 0.25, 0), which is one of the two heights
 * PlayerSwapUPandDown switches between, and places the line at the origin.
 */
using UnityEngine;

public class PlayerandLinespawner : MonoBehaviour
{
    [SerializeField]
    private GameObject playerprefab;
    [SerializeField]
    private GameObject Line;

    void Start()
    {

        GameObject player = Instantiate(playerprefab);
        player.transform.position = new Vector3( 0, 0.25f, 0);

        GameObject line = Instantiate(Line);
        line.transform.position = new Vector3(0, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
