using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class WordListDictionary : MonoBehaviour
{
    public TextAsset wordList; // the word list, one word a line, set from the inspector
    public string wordToCheck = ""; // the built word in lower case, set by the letter that fills the last slot

    public void Start()
    {   // show the kept score
        GetComponent<wordBuilder>().score.GetComponent<Text>().text = PlayerPrefs.GetInt("score").ToString();
    }

    public void check()
    {   // a listed word adds a point to the score
        // Splitting on CR and LF takes either line ending. The match is exact and case-sensitive.
        if (System.Array.IndexOf(wordList.text.Split('\r', '\n'), wordToCheck) >= 0)
        {
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 1);
            // Start prints the stored score into the score text again.
            Start();
        }
    }
}
