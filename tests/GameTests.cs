// The jobs of shared/JOBS.md, played through the start's own scene builder. The game's state is
// static (PlayerPrefs, Time, letter.pinNumber), so the tests share one class and run one at a time.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// The tests run one at a time and share this one class, and this resets the static state
    /// before each test. Clearing PlayerPrefs makes score and volume read 0. amountLetter = 3 gives
    /// three slots in the first round. quitting is cleared because the quit tests leave it true,
    /// and Begin reloads the title scene.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        wordBuilder.amountLetter = 3;
        Application.quitting = false;
        Game.Begin();
    }

    /// <summary>
    /// Console output is captured so the lines a click writes, such as an opened address or a
    /// played clip, can be checked. Do's returned screen is dropped, and the output stays
    /// redirected afterwards.
    /// </summary>
    static string Printed(string command)
    {
        var printed = new StringWriter();
        System.Console.SetOut(printed);
        Game.Do(command);
        return printed.ToString();
    }

    /// <summary>
    /// This throws if the button is not part of the loaded scene.
    /// </summary>
    static bool Shows(string button) => Game.buttons[button].shown.activeSelf;

    /// <summary>
    /// The builder is looked up again on each use, since each scene load builds new objects.
    /// </summary>
    static wordBuilder Builder => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<wordBuilder>();

    static string[] Slots => Builder.Letterz.Where(slot => slot != null).Select(slot => slot.GetComponent<Text>().text).ToArray();

    // the falling letters' draw is random: the player catches the letters of a chosen word
    static void Spell(string word)
    {
        foreach (char c in word)
        {
            // Do replaces the caught letter in place, so each character is pinned on a fresh
            // falling[0].
            Game.falling[0].pinLetter = "" + c;
            Game.Do("catch 1");
        }
    }

    [Fact]
    public void TitleScreen()
    {
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.CatchWords", Printed("rate"));
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", Printed("more"));
        // Quit only sets the flag, so the title scene stays loaded and "play" still works.
        Game.Do("quit");
        Assert.True(Application.quitting);
        Game.Do("play");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SoundIsOnAtFirstStartAndMuteIsKept()
    {
        Game.Do("play");
        Assert.True(Shows("mute"));
        Assert.False(Shows("sound"));
        // Volume reads 0 after the constructor's DeleteAll, yet the first catch is expected at
        // full volume.
        Assert.Contains("play collect at volume 1", Printed("catch 1"));
        Game.Do("mute");
        Assert.Equal(0, PlayerPrefs.GetInt("volume"));
        Assert.False(Shows("mute"));
        Assert.Contains("play collect at volume 0", Printed("catch 1"));
        // Mute must survive a scene reload, because PlayerPrefs outlives the scene's objects.
        Game.Do("home");
        Game.Do("play");
        Assert.True(Shows("sound"));
        Game.Do("sound");
        Assert.Equal(1, PlayerPrefs.GetInt("volume"));
        Assert.True(Shows("mute"));
        Assert.False(Shows("sound"));
    }

    [Fact]
    public void LengthButtonStartsAThemedRoundEvenAfterAFullWord()
    {
        Game.Do("play");
        Spell("XYZ");
        Assert.Equal(0, Time.timeScale);
        // Length buttons are not gated by the time scale, unlike catch, so they can start a round
        // after a full word has stopped time.
        Game.Do("2");
        // Length 2 is expected to turn slots, letters and score green, and to pick sprite index 0.
        var green = new Color(0f, 0.3f, 0f, 1f);
        // "." marks an empty slot.
        Assert.Equal(new[] { ".", "." }, Slots);
        Assert.All(Builder.Letterz.Take(2), slot => Assert.Equal(green, slot.GetComponent<Text>().color));
        Assert.All(Game.falling, fall => Assert.Equal(green, fall.GetComponent<TextMesh>().color));
        Assert.Equal(green, Builder.score.GetComponent<Text>().color);
        Assert.Equal(green, Builder.scoreT.GetComponent<Text>().color);
        Assert.Equal("background2", Builder.background.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("ground2", Builder.Ground.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, Time.timeScale);
        Spell("AT");
        Assert.Equal(new[] { "A", "T" }, Slots);
        Assert.Equal("at", Builder.GetComponent<WordListDictionary>().wordToCheck);
    }

    [Fact]
    public void CaughtLettersFillTheSlotsInTurnThenTheWordIsBuilt()
    {
        Game.Do("play");
        string first = Game.falling[0].GetComponent<TextMesh>().text;
        Game.Do("catch 1");
        Assert.Equal(new[] { first, ".", "." }, Slots);
        Game.Do("catch 2");
        Game.Do("catch 3");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(string.Concat(Slots).ToLower(), Builder.GetComponent<WordListDictionary>().wordToCheck);
        // Once the word is built, time stands still and catching is refused.
        Assert.Contains("time stands still", Game.Do("catch 1"));
    }

    [Fact]
    public void LettersFollowEnglishLetterFrequency()
    {
        Game.Do("play");
        letter falling = Game.falling[0];
        // Start is called 10000 times on one letter to sample its draw.
        var counts = Enumerable.Range(0, 10000).Select(i => { falling.Start(); return falling.pinLetter; }).GroupBy(drawn => drawn).ToDictionary(drawn => drawn.Key, drawn => drawn.Count());
        Assert.Equal("E", counts.MaxBy(drawn => drawn.Value).Key);
        Assert.True(counts.Keys.All(drawn => drawn.Length == 1 && drawn[0] >= 'A' && drawn[0] <= 'Z'));
    }

    [Fact]
    public void AListedWordScoresAndTheScoreIsKept()
    {
        Game.Do("play");
        Spell("CAT");
        Assert.Equal(1, PlayerPrefs.GetInt("score"));
        Assert.Equal("1", Builder.score.GetComponent<Text>().text);
        Game.Do("replay");
        Assert.Equal("1", Builder.score.GetComponent<Text>().text);
        // CTA is not expected to be listed, so the score stays 1.
        Spell("CTA");
        Assert.Equal("1", Builder.score.GetComponent<Text>().text);
        Game.Do("reset");
        Game.Do("replay");
        Assert.Equal("0", Builder.score.GetComponent<Text>().text);
    }

    [Fact]
    public void PauseAndPlay()
    {
        Game.Do("play");
        Game.Do("pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shows("play"));
        Assert.False(Shows("pause"));
        Game.Do("play");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shows("pause"));
        Assert.False(Shows("play"));
    }

    [Fact]
    public void ReplayStartsANewRoundOfTheSameLength()
    {
        Game.Do("play");
        Game.Do("4");
        Spell("ROSE");
        Game.Do("replay");
        Assert.Equal(new[] { ".", ".", ".", "." }, Slots);
        Assert.Equal(1, Time.timeScale);
        Spell("S");
        Assert.Equal("S", Slots[0]);
    }

    [Fact]
    public void HomeGoesBackToTheTitleScreen()
    {
        Game.Do("play");
        Game.Do("home");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(new[] { "rate", "more", "play", "quit" }, Game.buttons.Keys);
    }

    /// <summary>
    /// "reset" is expected to leave volume at 0, while "menureset" is expected to set it to 1.
    /// </summary>
    [Fact]
    public void ResetsClearWhatIsKept()
    {
        Game.Do("play");
        Spell("CAT");
        Game.Do("reset");
        Assert.Equal(0, PlayerPrefs.GetInt("score"));
        Assert.Equal(0, PlayerPrefs.GetInt("volume"));
        Game.Do("replay");
        Spell("CAT");
        Game.Do("menureset");
        Assert.Equal(0, PlayerPrefs.GetInt("score"));
        Assert.Equal(1, PlayerPrefs.GetInt("volume"));
    }

    [Fact]
    public void RateAndQuitFromTheGame()
    {
        Game.Do("play");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.CatchWords", Printed("rate"));
        Game.Do("quit");
        Assert.True(Application.quitting);
    }
}
