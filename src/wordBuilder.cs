/*
 * Sets up the play screen for a round. It resets the shared pickup counter and time scale, picks
 * sprites and a text colour from the static amountLetter, and clones one text slot per letter into
 * the UI. letter pickups write into Letterz and compare against amountLetter, so both must agree.
 * Pause and Play freeze or resume time and swap buttons, RePlay reloads the scene, and ResetGame
 * wipes preferences.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class wordBuilder : MonoBehaviour
{   
    public GameObject letters; // text element
    /// <summary>
    /// Must hold at least amountLetter entries, since Start fills indexes 0 to amountLetter-1 and
    /// letter writes to Letterz[pinNumber].
    /// </summary>
    public GameObject[] Letterz; //array of text elements
    public GameObject lettersSection;//object holder for playwindow in UI
    public GameObject pause;
    public GameObject play;
    public GameObject background;
    /// <summary>
    /// Indexed by amountLetter minus 2, so this array and Grounds need eight entries to cover
    /// amounts 2 through 9.
    /// </summary>
    public Sprite[] backgrounds;
    public GameObject Ground;
    public Sprite[] Grounds;
    public GameObject LetterColor;
    public GameObject score;
    public GameObject scoreT;
    [System.NonSerialized]
    static public int amountLetter = 3; // standard value in the iteration amount

    public void Start()
    {
        // pinNumber keeps its old value across reloads, so it is zeroed before any letter can be
        // collected.
        letter.pinNumber = 0;
        // A finished word leaves the global timeScale at 0, and a scene load does not reset it.
        Time.timeScale = 1;
        // Set on the template before cloning, so every slot shows a dot until a letter replaces
        // it.
        letters.GetComponent<Text>().text = ".";//start playwindow with a point char
        // Each amount from 2 to 9 picks its own sprites and one colour shared by the pickup, slots
        // and score texts. Any other amount keeps the scene's defaults.
        if (amountLetter == 2)
        { // different colors for each amount
            background.GetComponent<SpriteRenderer>().sprite = backgrounds[0];
            Ground.GetComponent<SpriteRenderer>().sprite = Grounds[0];
            LetterColor.GetComponent<TextMesh>().color = new Color(0f, 0.3f, 0f, 1f);
            letters.GetComponent<Text>().color = new Color(0f, 0.3f, 0f, 1f);
            score.GetComponent<Text>().color = new Color(0f, 0.3f, 0f, 1f);
            scoreT.GetComponent<Text>().color = new Color(0f, 0.3f, 0f, 1f);
        }
        if (amountLetter == 3)
        {
            background.GetComponent<SpriteRenderer>().sprite = backgrounds[1];
            Ground.GetComponent<SpriteRenderer>().sprite = Grounds[1];
            LetterColor.GetComponent<TextMesh>().color = new Color(1f, 1f, 1f, 1f);
            letters.GetComponent<Text>().color = new Color(1f, 1f, 1f, 1f);
            score.GetComponent<Text>().color = new Color(1f, 1f, 1f, 1f);
            scoreT.GetComponent<Text>().color = new Color(1f, 1f, 1f, 1f);
        }
        if (amountLetter == 4)
        {
            background.GetComponent<SpriteRenderer>().sprite = backgrounds[2];
            Ground.GetComponent<SpriteRenderer>().sprite = Grounds[2];
            LetterColor.GetComponent<TextMesh>().color = new Color(0.24f, 0.17f, 0f, 1f);
            letters.GetComponent<Text>().color = new Color(0.24f, 0.17f, 0f, 1f);
            score.GetComponent<Text>().color = new Color(0.24f, 0.17f, 0f, 1f);
            scoreT.GetComponent<Text>().color = new Color(0.24f, 0.17f, 0f, 1f);
        }
        if (amountLetter == 5)
        {
            background.GetComponent<SpriteRenderer>().sprite = backgrounds[3];
            Ground.GetComponent<SpriteRenderer>().sprite = Grounds[3];
            LetterColor.GetComponent<TextMesh>().color = new Color(0.2f, 0.3f, 0.4f, 1f);
            letters.GetComponent<Text>().color = new Color(0.2f, 0.3f, 0.4f, 1f);
            score.GetComponent<Text>().color = new Color(0.2f, 0.3f, 0.4f, 1f);
            scoreT.GetComponent<Text>().color = new Color(0.2f, 0.3f, 0.4f, 1f);
        }
        if (amountLetter == 6)
        {
            background.GetComponent<SpriteRenderer>().sprite = backgrounds[4];
            Ground.GetComponent<SpriteRenderer>().sprite = Grounds[4];
            LetterColor.GetComponent<TextMesh>().color = new Color(0.9f, 0.8f, 0f, 1f);
            letters.GetComponent<Text>().color = new Color(0.9f, 0.8f, 0f, 1f);
            score.GetComponent<Text>().color = new Color(0.9f, 0.8f, 0f, 1f);
            scoreT.GetComponent<Text>().color = new Color(0.9f, 0.8f, 0f, 1f);
        }
        if (amountLetter == 7)
        {
            background.GetComponent<SpriteRenderer>().sprite = backgrounds[5];
            Ground.GetComponent<SpriteRenderer>().sprite = Grounds[5];
            LetterColor.GetComponent<TextMesh>().color = new Color(0.2f, 0.3f, 0.5f, 1f);
            letters.GetComponent<Text>().color = new Color(0.2f, 0.3f, 0.5f, 1f);
            score.GetComponent<Text>().color = new Color(0.2f, 0.3f, 0.5f, 1f);
            scoreT.GetComponent<Text>().color = new Color(0.2f, 0.3f, 0.5f, 1f);
        }
        // Amounts 8 and 9 reuse amount 5's colour and differ only in sprites.
        if (amountLetter == 8)
        {
            background.GetComponent<SpriteRenderer>().sprite = backgrounds[6];
            Ground.GetComponent<SpriteRenderer>().sprite = Grounds[6];
            LetterColor.GetComponent<TextMesh>().color = new Color(0.2f, 0.3f, 0.4f, 1f);
            letters.GetComponent<Text>().color = new Color(0.2f, 0.3f, 0.4f, 1f);
            score.GetComponent<Text>().color = new Color(0.2f, 0.3f, 0.4f, 1f);
            scoreT.GetComponent<Text>().color = new Color(0.2f, 0.3f, 0.4f, 1f);
        }
        if (amountLetter == 9)
        {
            background.GetComponent<SpriteRenderer>().sprite = backgrounds[7];
            Ground.GetComponent<SpriteRenderer>().sprite = Grounds[7];
            LetterColor.GetComponent<TextMesh>().color = new Color(0.2f, 0.3f, 0.4f, 1f);
            letters.GetComponent<Text>().color = new Color(0.2f, 0.3f, 0.4f, 1f);
            score.GetComponent<Text>().color = new Color(0.2f, 0.3f, 0.4f, 1f);
            scoreT.GetComponent<Text>().color = new Color(0.2f, 0.3f, 0.4f, 1f);
        }
        // Example: amountLetter 4 fills Letterz[0] to Letterz[3]. Passing false keeps each clone's
        // local layout instead of its world position.
        for (int i = 0; i < amountLetter; i++) // loop the array by amount of iterations
        {
            Letterz[i] = Instantiate(letters) as GameObject;
            Letterz[i].transform.SetParent(lettersSection.transform, false);
        }
    }
    public void Pause()
    {
        // Play below undoes both the frozen time and the button swap.
        Time.timeScale = 0;
        pause.SetActive(false);
        play.SetActive(true);
    }
    public void Play()
    {
        Time.timeScale = 1;
        pause.SetActive(true);
        play.SetActive(false);

    }
    public void RePlay()
    {
        letter.pinNumber = 0;
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);

    }
    public void ResetGame()
    {
        // Unlike the menu's reset, this does not restore volume. The next loadLevelq.Start that
        // runs finds "once" missing and turns sound on.
        PlayerPrefs.DeleteAll();
    }
}
