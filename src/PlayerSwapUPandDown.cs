/*
 * On each left click while Time.timeScale is 1, plays the swap clip and flips the player between y
 * = 0.25 and y = -0.25. Pausing through UImanager sets the scale to 0 and blocks this.
 */
using UnityEngine;


public class PlayerSwapUPandDown : MonoBehaviour
{
    public AudioSource source1;


    public AudioClip playerswap;
   
    // Start is called before the first frame update
    void Start()
    {
        source1 = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
       
        UPandDown();
    }
    void UPandDown()
    {
        if (Input.GetMouseButtonDown(0) && Time.timeScale == 1)
        {
            source1.PlayOneShot(playerswap, 1f);

            // A y that matches neither value still plays the sound but leaves the player where it
            // is.
            if (transform.position.y == 0.25f)
            {
                transform.position = new Vector3(0, -0.25f, 0);
            }
            else if (transform.position.y == -0.25f)
            {
                transform.position = new Vector3(0, 0.25f, 0);
            }

          
        }
      

    }


}
