/*
 * Keeps a single background-music object alive across scene loads and lets a UI button switch its
 * AudioSource between paused and playing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public AudioSource backAudio;
    private void Awake()
    {
        AudioManager[] managers = FindObjectsOfType<AudioManager>();
        // When a scene reload creates another copy, that copy destroys itself, so the first
        // manager and its music keep running.
        if (managers.Length > 1)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    public void OnMusicClick()
    
    {

        if (backAudio.isPlaying)
        backAudio.Pause();
        else
        backAudio.Play();
    }
}
