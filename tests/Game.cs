using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new game in the example's scene, with fixed draws, opened on the given card: a Main or Forest
/// card through the deck flag and index, any other by putting it in the Main deck's first place,
/// where a new game opens. Forest routing keeps the deck flag, so Forest cards need their own.
/// </summary>
public class Game
{
    public Scene scene;
    public cardDisplay display;
    public string screen;

    public Game(int open = 1001, int seed = 1, string decks = null, int saveLocation0 = 1)
    {
        UnityEngine.Random.InitState(seed);
        scene = Scene.Build(decks ?? Scene.ShippedDecks);
        display = scene.display;
        scene.gameManager.ResetGame();
        GameManager.saveLocation0 = saveLocation0;
        Card card = scene.decks.Values.SelectMany(deck => deck).First(each => each.cardNumber == open);
        int forest = System.Array.IndexOf(display.Forest, card);
        if (open > 1000)
        {
            display.CardNumberArray = open - 1001;
        }
        else if (forest < 0)
        {
            display.Main[0] = card;
        }
        PlayerLoop.RunFrame();
        if (forest >= 0)
        {
            display.deactivateAllArrays();
            display.ForestArray = true;
            display.CardNumberArray = forest;
            PlayerLoop.RunFrame();
        }
        screen = scene.Screen();
    }

    public int Swipe(string keys)
    {
        foreach (char key in keys)
        {
            screen = scene.Command(key.ToString());
        }
        return display.cardNumber;
    }

    public bool Playing(string track)
    {
        return scene.sound.tracks[track].isPlaying;
    }

    /// <summary>
    /// The shipped decks with the given rows in place of the rows of the same deck and number.
    /// </summary>
    public static string DecksWith(params string[] rows)
    {
        string Key(string row) => string.Join("\t", row.Split('\t').Take(2));
        string path = Path.GetTempFileName();
        File.WriteAllLines(path, File.ReadLines(Scene.ShippedDecks).Select(line => rows.FirstOrDefault(row => Key(row) == Key(line)) ?? line));
        return path;
    }
}
