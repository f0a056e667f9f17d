using UnityEngine;
using UnityEngine.SceneManagement;


public class SocialNetwork : MonoBehaviour
{
    public string ANDROID_RATE_URL = "market://details?id=YOUR_GAME_ID";
    /// <summary>
    /// Public fields, so values set in the inspector replace these defaults.
    /// </summary>
    public string AppURl = "https://play.google.com/store/apps/details?id=com.TelteNia.LineSquares";

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnRatePressed()
    {
        // Opens AppURl with the platform's default handler.
        Application.OpenURL(AppURl);
        Debug.Log("opened");
    }
    
}
