/*
 * Each spawned pickup shows one randomly weighted letter, and when the player touches it, that
 * letter is written into the next slot of the wordBuilder on the main camera. The static pinNumber
 * is shared by every letter instance and counts filled slots. Once it reaches
 * wordBuilder.amountLetter, time is frozen and createWord joins the slot texts into a lowercase
 * word for WordListDictionary to check.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class letter : MonoBehaviour
{
    public string pinLetter = ""; // string holder for the random letter chosen from the letter array
    [System.NonSerialized]
    static public int pinNumber; // int number tracker for positioning
    public AudioClip successSound; // sound when collecting the letter

    public string wordToCheck = ""; // string holder for the formatted words to check for duplicates
    /// <summary>
    /// Start indexes this directly, so it needs 26 entries before Start runs.
    /// </summary>
    public string[] LetterArray = new string[] { }; // letter array

    public void Start()
    {   //picking a random letter from the letter array
        // The int overload of Random.Range excludes the upper bound, giving 0 to 1429. Each branch
        // owns one band, so a letter's chance is its band width over 1430.
        int random = Random.Range(0, 1430);

        // Example: with the alphabet from Main, index 4 is E and owns 171 of the 1430 values,
        // about 12 percent, while index 16 owns only 1423 and 1424.
        if (random < 171)
        {
            pinLetter = LetterArray[4];
        }
        else if (random >= 171 && random < 301)
        {
            pinLetter = LetterArray[19];
        }
        else if (random >= 301 && random < 417)
        {
            pinLetter = LetterArray[0];
        }
        else if (random >= 417 && random < 527)
        {
            pinLetter = LetterArray[14];
        }
        else if (random >= 527 && random < 631)
        {
            pinLetter = LetterArray[8];
        }
        else if (random >= 631 && random < 730)
        {
            pinLetter = LetterArray[13];
        }
        else if (random >= 730 && random < 820)
        {
            pinLetter = LetterArray[18];
        }
        else if (random >= 820 && random < 906)
        {
            pinLetter = LetterArray[17];
        }
        else if (random >= 906 && random < 990)
        {
            pinLetter = LetterArray[7];
        }
        else if (random >= 990 && random < 1051)
        {
            pinLetter = LetterArray[3];
        }
        else if (random >= 1051 && random < 1108)
        {
            pinLetter = LetterArray[11];
        }
        else if (random >= 1108 && random < 1149)
        {
            pinLetter = LetterArray[20];
        }
        else if (random >= 1149 && random < 1188)
        {
            pinLetter = LetterArray[2];
        }
        else if (random >= 1188 && random < 1225)
        {
            pinLetter = LetterArray[12];
        }
        else if (random >= 1225 && random < 1258)
        {
            pinLetter = LetterArray[5];
        }
        else if (random >= 1258 && random < 1288)
        {
            pinLetter = LetterArray[24];
        }
        else if (random >= 1288 && random < 1318)
        {
            pinLetter = LetterArray[22];
        }
        else if (random >= 1318 && random < 1347)
        {
            pinLetter = LetterArray[6];
        }
        else if (random >= 1347 && random < 1373)
        {
            pinLetter = LetterArray[15];
        }
        else if (random >= 1373 && random < 1394)
        {
            pinLetter = LetterArray[1];
        }
        else if (random >= 1394 && random < 1410)
        {
            pinLetter = LetterArray[21];
        }
        else if (random >= 1410 && random < 1420)
        {
            pinLetter = LetterArray[10];
        }
        else if (random >= 1420 && random < 1423)
        {
            pinLetter = LetterArray[23];
        }
        else if (random >= 1423 && random < 1425)
        {
            pinLetter = LetterArray[16];
        }
        else if (random >= 1425 && random < 1427)
        {
            pinLetter = LetterArray[9];
        }
        else if (random >= 1427 && random < 1430)
        {
            pinLetter = LetterArray[25];
        }
        else { pinLetter = LetterArray[3]; }

        gameObject.GetComponent<TextMesh>().text = pinLetter;

    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        // Only the Player tag collects a letter. The pickup sound's volume is the 0 or 1 volume
        // preference, so muting also silences it.
        if (other.tag == "Player")
        {
            //collect the letter from the ground and place it on the length of the letter scheme
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<wordBuilder>().Letterz[pinNumber].GetComponentInChildren<Text>().text = pinLetter;
            //play sound of collecting
            AudioSource.PlayClipAtPoint(successSound, GameObject.FindGameObjectWithTag("MainCamera").transform.position, PlayerPrefs.GetInt("volume"));
            // Incremented only after the write, so each pickup fills slot pinNumber and the next
            // pickup moves on; Letterz must have an entry at that index.
            pinNumber++;
        }
        // The equality test fires once per round. With amountLetter 3, the third pickup makes
        // pinNumber 3 and builds the word.
        if (wordBuilder.amountLetter == pinNumber)
        {
            //stop spawning and creating word on the wordlist
            Time.timeScale = 0;
            // wordBuilder.Start or Play restores the time scale to 1.
            createWord();
        }
    }

    public void createWord()
    {   //loop throug all the pinned letters and concatanate between themm building a word
        // Reads the slots' on-screen text, so each slot below pinNumber must have a Text child.
        for (int i = 0; i < pinNumber; i++)
        {
            string slotLetter = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<wordBuilder>().Letterz[i].GetComponentInChildren<Text>().text;
            wordToCheck = wordToCheck + slotLetter;
        }
        // Removes runs of spaces, so slot texts "C", " A" and "T" become "CAT", and ToLower then
        // makes "cat".
        wordToCheck = Regex.Replace(wordToCheck, @"( )+", "");
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<WordListDictionary>().wordToCheck = wordToCheck.ToLower();

        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<WordListDictionary>().check();
    }

    /// <summary>
    /// Main is not a Unity callback, so it runs only if called. It replaces LetterArray with the 26
    /// capitals, A at index 0 through Z at index 25.
    /// </summary>
    public void Main()
    {   // fill the letter array with the alphabet
        LetterArray = new string[] {
            "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M",
            "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"
        };
    }
}
