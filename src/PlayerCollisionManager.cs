/*
 * Handles the player's contacts. Hitting an Enemy spawns death particles, shakes the camera, lets
 * the body fall and loads scene 2 after 1.8 seconds. Score and Score2 triggers each play their own
 * clip and spawn particles and floating text. The static Iscollided flag and the reset of
 * ScoreCounter.reachedThirty carry the hit over to other scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using EZCameraShake;

public class PlayerCollisionManager : MonoBehaviour
{
    public static bool Iscollided;
    public Rigidbody2D rigBD;
    public GameObject deathparticles;
    public GameObject ScoreParticles;
    public GameObject ScoreParticles2;
    public GameObject FloatingTextscore1;
    public GameObject FloatingTextscore2;
    public AudioSource source2;
    public AudioSource sourec3;
    public AudioClip clip2;
    public AudioClip clip3;
    // Start is called before the first frame update
    void Start()
    {
       rigBD = GetComponent<Rigidbody2D>();
        source2 = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            Instantiate(deathparticles, transform.position, transform.rotation);
            //camera shake
            CameraShaker.Instance.ShakeOnce(1.5f, 25.0f, 0.1f, 1f);
            // A gravity scale of 1 lets the body fall during the 1.8 seconds before LoadDelay
            // loads scene 2.
            rigBD.gravityScale = 1;
            Invoke("LoadDelay", 1.8f);

            // No shown code clears this static flag, so it stays true in later scenes, where
            // ScoreControl reads it when counting toward an ad.
            Iscollided = true;
            ScoreCounter.reachedThirty = false;
        }
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Score")
        {
            source2.PlayOneShot(clip2);
            Instantiate(ScoreParticles, collision.transform.position, Quaternion.identity);
            Instantiate(FloatingTextscore1, FloatingTextscore1.transform.position, Quaternion.identity);
        }
        if (collision.gameObject.tag == "Score2")
        {
            sourec3.PlayOneShot(clip3);
            Instantiate(ScoreParticles2, collision.transform.position, Quaternion.identity);
            // The Score2 text is placed at FloatingTextscore1's prefab position, so both kinds of
            // text appear at the same spot.
            Instantiate(FloatingTextscore2, FloatingTextscore1.transform.position, Quaternion.identity);
      
        }
    }
    private void LoadDelay()
    {

        SceneManager.LoadScene(2);
    }
}
