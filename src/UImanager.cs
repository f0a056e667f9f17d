/*
 * Button handlers that load scenes by build index, and that pause or resume by setting
 * Time.timeScale to 0 or 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the leaderboard identifier as a compile-time constant.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_high_score = "YOUR_LEADERBOARD_ID";
}

public class UImanager : MonoBehaviour
{

    [SerializeField]
    private GameObject pauseMenuUI;

    public static bool ispaused = false;
    [SerializeField]
    private Text PauseDisplay;
    // Start is called before the first frame update

    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Onplayclick()
    {

        SceneManager.LoadScene(1);
    }
    public void OnExitclick()
    {
        Application.Quit();
    }

    public void Onpauseclick()
    {
        // A time scale of 0 zeroes Time.deltaTime, so MoveObstacle stops moving and
        // PlayerSwapUPandDown ignores clicks.
        Time.timeScale = 0;
        pauseMenuUI.SetActive(true);
    }
    public void OnHomeclick()
    {
        SceneManager.LoadScene(0);
        // Time.timeScale is global and survives scene loads, so it is set back to 1 here;
        // otherwise the loaded scene would stay frozen.
        Time.timeScale = 1;
    }
    public void OnResumeclick()
    {
        Time.timeScale = 1;
        pauseMenuUI.SetActive(false);
        
    }
    public void OnRetryClick()
    {
        SceneManager.LoadScene(1);

    }
    public void Restart()
    {
       SceneManager.LoadScene(1);
        Time.timeScale = 1;

    }
    public void OnInfoClick()
    {
        SceneManager.LoadScene(3);
    }
    public void BackClick()
    {
        SceneManager.LoadScene(0);
    }


}
