/*
 * Button handlers for the intro screen: two open store pages in a browser, one quits the
 * application, and one loads the scene named Start.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class introbuttons : MonoBehaviour
{
    public void rateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.CatchWords");
    }
    public void moreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void quit()
    {
        Application.Quit();
    }
    public void loadGame()
    {
        Application.LoadLevel("Start");

    }
}
