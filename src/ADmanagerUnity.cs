using UnityEngine;
using UnityEngine.Advertisements;

public class ADmanagerUnity : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);
    }

    /// <summary>
    /// Static so any script can trigger an ad without holding a reference.
    /// </summary>
    public static void ShowVideoAds()

    {
        Advertisement.Show("video");
    }

}
