/*
 * Keeps one ScoreControl alive across scene loads. In Start it adds to adplaynum when
 * PlayerCollisionManager.Iscollided is set, and shows a video ad when the count reaches five.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class ScoreControl : MonoBehaviour
{
   public static ScoreControl ScrInstance
    { get; private set; }
    private void Awake()
    {
        // The first instance to wake claims the static slot and survives scene loads, so adplaynum
        // keeps its value between scenes.
        if (ScrInstance == null)
        {
            DontDestroyOnLoad(gameObject);
            ScrInstance = this;
        }
        else if (!ScrInstance == this)
            Destroy(gameObject);
    }

    [SerializeField]
    private int adplaynum;
     
    // Start is called before the first frame update
    void Start()
    {
        
        UPdateAdplay();

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void UPdateAdplay()
    {
        if (PlayerCollisionManager.Iscollided == true)
        {
            ScrInstance.adplaynum++;
            // Example: counts 1 to 4 do nothing; at 5 ADmanagerUnity.ShowVideoAds runs and the
            // count goes back to 0.
            if (ScrInstance.adplaynum == 5)
            {
                ADmanagerUnity.ShowVideoAds();
                ScrInstance.adplaynum = 0;

            }

        }
    }
}
