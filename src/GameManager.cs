using UnityEngine;

/// <summary>
/// Keeps the progress that outlives a run in statics (cardDisplay copies its checkpoints and
/// story flags here on every swipe and loads them in Start), and the hour of the day.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// A new game is at checkpoint 0, so cardDisplay.Start opens the story on Main card 1001.
    /// Card 1017 moves it on to 2.
    /// </summary>
    public static int saveLocation0 = 1;
    public static int saveLocation1, saveLocation2, saveLocation3, saveLocation4, saveLocation5, saveLocation6;
    public static int saveLocation7, saveLocation8, saveLocation9, saveLocation10, saveLocation11;
    public static int TillFallenMap = 4;
    public static int PlayerWolfBite, PlayerOfferingsEaten, PlayerAreVampire, PlayerHasStone, PlayerFavorTwo;
    public static int PlayerSecretOpen, PlayerCaughtBunny, PlayerInDungeon, PlayerLeavingDungeon;
    public static int PlayerHaveRuins, PlayerBookReturn, PlayerItem5;

    /// <summary>
    /// The hour, 0..23.
    /// </summary>
    public int curTime = 8;

    /// <summary>
    /// A time-changing swipe moves the clock on one hour, 23 to 0.
    /// </summary>
    public void nextHour()
    {
        curTime = (curTime + 1) % 24;
    }

    /// <summary>
    /// Sleeping at an inn lasts till morning.
    /// </summary>
    public void Inn()
    {
        curTime = 8;
    }

    /// <summary>
    /// The run is over: the next one begins in the morning.
    /// </summary>
    public void death()
    {
        curTime = 8;
    }

    /// <summary>
    /// Puts the fallen-map countdown of the vendor card back to its start.
    /// </summary>
    public void restoreFallen()
    {
        cardDisplay.instance.tillFallenMap = 4;
    }

    /// <summary>
    /// A new game: the statics back to a new game's, morning, the stats back to 50, and the run
    /// begins again on the opening card. cardDisplay.Start leaves the index as it is when it opens
    /// the Main deck, so it is put back to 0 first.
    /// </summary>
    public void ResetGame()
    {
        saveLocation0 = 1;
        saveLocation1 = saveLocation2 = saveLocation3 = saveLocation4 = saveLocation5 = saveLocation6 = 0;
        saveLocation7 = saveLocation8 = saveLocation9 = saveLocation10 = saveLocation11 = 0;
        TillFallenMap = 4;
        PlayerWolfBite = PlayerOfferingsEaten = PlayerAreVampire = PlayerHasStone = PlayerFavorTwo = 0;
        PlayerSecretOpen = PlayerCaughtBunny = PlayerInDungeon = PlayerLeavingDungeon = 0;
        PlayerHaveRuins = PlayerBookReturn = PlayerItem5 = 0;
        curTime = 8;
        stats.instance.statsDeath();
        cardDisplay.instance.CardNumberArray = 0;
        cardDisplay.instance.SendMessage("Start");
    }
}
