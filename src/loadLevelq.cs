/*
 * Keeps a 0/1 "volume" preference and two toggle buttons in step: muteG shows while sound is on,
 * soundG while it is off.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class loadLevelq : MonoBehaviour
{
    public GameObject soundG; // unmuted image button
    public GameObject muteG;  // muted image button

    public void rateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.CatchWords");
    }
    public void sound()
    {
        // Written first, so the checks below always see 1 and show muteG.
        PlayerPrefs.SetInt("volume", 1); // set playerprs
        if (PlayerPrefs.GetInt("volume") == 1)
        {
            muteG.SetActive(true);
            soundG.SetActive(false);
        }
        if (PlayerPrefs.GetInt("volume") == 0)
        {
            muteG.SetActive(false);
            soundG.SetActive(true);
        }
    }
    public void mute()
    {
        // Written as 0, so only the second check matches and soundG shows.
        PlayerPrefs.SetInt("volume", 0);
        if (PlayerPrefs.GetInt("volume") == 1)
        {
            muteG.SetActive(true);
            soundG.SetActive(false);
        }
        if (PlayerPrefs.GetInt("volume") == 0)
        {
            muteG.SetActive(false);
            soundG.SetActive(true);
        }
    }
    public void quit()
    {
        Application.Quit();
    }
    public void loadGame()
    {
        Application.LoadLevel("intro");

    }
    public void ResetGame()
    {
        // Also clears "once", so volume is restored right away to keep sound on.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("volume", 1);

    }
    public void Start()
    { // chack if the game was played once already if not enable sound automatically
        // GetInt returns 0 for a missing key, so a fresh or cleared store counts as a first run
        // and gets sound on.
        if (PlayerPrefs.GetInt("once") == 0)
        {
            PlayerPrefs.SetInt("volume", 1);
            PlayerPrefs.SetInt("once", 1);
        }
        if (PlayerPrefs.GetInt("volume") == 1)
        {
            muteG.SetActive(true);
            soundG.SetActive(false);
        }
        if (PlayerPrefs.GetInt("volume") == 0)
        {
            muteG.SetActive(false);
            soundG.SetActive(true);
        }
    }
}
