using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what the Unity scene and the player would: creates the GameObjects and components, sets
/// the fields that the inspector would, turns typed commands into swipes, runs the frames and
/// prints what the screen shows.
/// </summary>
public class Scene
{
    public static readonly string ShippedDecks = Path.Combine(AppContext.BaseDirectory, "decks.tsv");
    public const string Help = "l / r swipe left / right, < / > lean left / right, q quit";
    static readonly string[] deckNames = { "Forest", "EvForest", "Castle", "Event", "Grove", "Dungeon", "Time", "Town", "Death", "Main" };
    static readonly string[] music = { "Main", "MainMenu", "Castle", "Dungeon", "Fight", "Grove", "Town", "Witch" };

    public cardDisplay display;
    public GameManager gameManager;
    public Dictionary<string, Card[]> decks;
    public Dictionary<string, GameObject> items = new Dictionary<string, GameObject>();
    public SoundManager sound;
    public Animator battle;
    public Animator camera;

    /// <summary>
    /// Builds a new scene in place of the last one. The decks are read from the given file: a
    /// header line, then one tab-separated row a card, in deck order.
    /// </summary>
    public static Scene Build(string decksPath)
    {
        PlayerLoop.Clear();
        Scene scene = new Scene();
        scene.decks = File.ReadLines(decksPath).Skip(1).Where(line => line.Length > 0)
            .Select(line => line.Split('\t'))
            .GroupBy(f => f[0])
            .ToDictionary(deck => deck.Key, deck => deck.Select(ReadCard).ToArray());

        New<stats>();
        InventoryNew inventory = New<InventoryNew>();
        foreach (string item in new[] { "otherItem", "stone", "potionOfDeath", "potionOfLife", "spellOne", "spellTwo", "spStagMeat", "lostBook" })
        {
            GameObject icon = Hidden();
            typeof(InventoryNew).GetField(item).SetValue(inventory, icon);
            scene.items[item] = icon;
        }
        scene.gameManager = New<GameManager>();
        scene.sound = New<SoundManager>();
        foreach (string track in music)
        {
            scene.sound.tracks[track] = New<AudioSource>();
        }
        BattleAnimations battleAnimations = New<BattleAnimations>();
        scene.battle = battleAnimations.anim = battleAnimations.gameObject.AddComponent<Animator>();
        cameraShake shaker = New<cameraShake>();
        scene.camera = shaker.camAnim = shaker.gameObject.AddComponent<Animator>();
        New<PoisonGlow>();
        New<trackDrift>();

        cardDisplay display = scene.display = New<cardDisplay>();
        display.gameManager = scene.gameManager;
        foreach (string deck in deckNames)
        {
            typeof(cardDisplay).GetField(deck).SetValue(display, scene.decks[deck]);
        }
        display.leftdialog = Hidden();
        display.rightdialog = Hidden();
        display.artImage = New<Image>();
        display.cardBackImage = New<Image>();
        display.dialogText = New<Text>();
        display.swipeLeftText = New<Text>();
        display.swipeRightText = New<Text>();
        display.leftswipe = New<LeftSwipe>();
        display.rightswipe = New<rightSwipe>();
        display.beginleft = New<beginSwipeLeft>();
        display.beginright = New<beginSwipeRight>();
        display.leftDust = New<ParticleSystem>();
        display.rightDust = New<ParticleSystem>();
        display.rain = New<ParticleSystem>();
        display.foosteps = New<AudioSource>();
        display.cardfall = New<AudioSource>();
        display.deathSound = New<AudioSource>();
        display.camShaker = shaker;
        display.camAnim = scene.camera;
        display.poison = new GameObject();
        return scene;
    }

    static T New<T>() where T : Component, new()
    {
        return new GameObject().AddComponent<T>();
    }

    static GameObject Hidden()
    {
        GameObject hidden = new GameObject();
        hidden.SetActive(false);
        return hidden;
    }

    static Card ReadCard(string[] f)
    {
        return new Card
        {
            cardNumber = int.Parse(f[1]),
            dialog = f[2],
            swipeLeftDialog = f[3],
            swipeRightDialog = f[4],
            leftEnergy = int.Parse(f[5]),
            leftKarma = int.Parse(f[6]),
            leftHealth = int.Parse(f[7]),
            leftWildlife = int.Parse(f[8]),
            rightEnergy = int.Parse(f[9]),
            rightKarma = int.Parse(f[10]),
            rightHealth = int.Parse(f[11]),
            rightWildlife = int.Parse(f[12]),
            timeChange = bool.Parse(f[13]),
            cardActive = bool.Parse(f[14]),
        };
    }

    /// <summary>
    /// Turns one typed line into input, runs the frames (a routed card shows on the frame after
    /// the swipe) and returns the screen, or the commands for a line that is none of them.
    /// </summary>
    public string Command(string line)
    {
        switch (line.Trim())
        {
            case "l":
                display.leftswipe.left = true;
                display.beginright.right = false;
                break;
            case "r":
                display.rightswipe.right = true;
                display.beginleft.left = false;
                break;
            case "<":
                display.beginleft.left = true;
                display.beginright.right = false;
                break;
            case ">":
                display.beginright.right = true;
                display.beginleft.left = false;
                break;
            default:
                return Help;
        }
        PlayerLoop.RunFrame();
        PlayerLoop.RunFrame();
        return Screen();
    }

    /// <summary>
    /// The deck of the card shown: the deck whose card at the shown index has the shown number.
    /// </summary>
    public string Deck()
    {
        int index = display.CardNumberArray;
        return deckNames.FirstOrDefault(deck => index < decks[deck].Length && decks[deck][index].cardNumber == display.cardNumber);
    }

    /// <summary>
    /// What the screen shows now. The animator triggers are shown once, then cleared.
    /// </summary>
    public string Screen()
    {
        stats stats = global::stats.instance;
        InventoryNew inventory = InventoryNew.instance;
        string hint = display.leftdialog.activeSelf ? "left" : display.rightdialog.activeSelf ? "right" : "none";
        List<string> held = items.Where(item => item.Value.activeSelf).Select(item => item.Key).ToList();
        if (inventory.map1) held.Add("map1");
        if (inventory.map2) held.Add("map2");
        string triggers = string.Join(" ", battle.triggers.Concat(camera.triggers));
        battle.triggers.Clear();
        camera.triggers.Clear();
        return $"{Deck()} {display.cardNumber}: {display.dialogText.text}\n"
            + $"  left: {display.swipeLeftText.text} | right: {display.swipeRightText.text} | hint: {hint}\n"
            + $"  energy {stats.curEnergy}  karma {stats.curKarma}  health {stats.curHealth}  wildlife {stats.curWildlife}\n"
            + $"  coins {inventory.coinsAmount}  food {inventory.foodBag}  water {inventory.water}  held: {string.Join(" ", held)}\n"
            + $"  hour {gameManager.curTime}  music: {string.Join(" ", music.Where(track => sound.tracks[track].isPlaying))}"
            + $"  rain: {(display.rain.isPlaying ? "yes" : "no")}  poison: {(display.poison.activeSelf ? "yes" : "no")}"
            + $"  triggers: {triggers}\n";
    }
}
