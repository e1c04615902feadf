/*
 * Drives a swipe-card game. Each frame it copies the active card's art, text and stat deltas from
 * one of ten Card arrays into the UI. When a swipe arrives it applies that side's deltas, checks
 * for death and picks the next card. Ten boolean flags choose the array and CardNumberArray
 * chooses the entry. Routing methods set both, keyed on the swiped card's cardNumber and on swipe
 * (1 left, 2 right), and often hand off to one another. nextCard saves progress to GameManager
 * statics, serves pending story countdowns, then dispatches by cardNumber range. Two ring buffers
 * keep random draws from repeating recent entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class cardDisplay : MonoBehaviour
{
    public static bool disabled = true;
    public int testchance;
    /// <summary>
    /// Supplies curTime, which gates the time-of-day cards and the castle night visit. It also
    /// provides nextHour, Inn, death, restoreFallen and ResetGame, which the swipe handling and
    /// routing steps call at fixed points.
    /// </summary>
    public GameManager gameManager;
    /// <summary>
    /// The ten card arrays are indexed by CardNumberArray, and which one Update reads depends on
    /// the matching flag. nextCard picks a routing method by cardNumber range: NextForestCard for 1
    /// to 250, NextEvForestCard for 251 to 350, NextCastleCard for 401 to 449, NextEventCard for
    /// 450 to 700, NextGroveCard for 751 to 800, NextDungeonCard for 801 to 850, NextTimeCard for
    /// 851 to 874, NextTownCard for 875 to 899, NextDeathCard for 900 to 999 and NextMainCard for
    /// 1000 to 1200.
    /// </summary>
    public Card[] Forest;
    public Card[] EvForest;
    public Card[] Event;
    public Card[] Castle;
    public Card[] Grove;
    public Card[] Dungeon;
    public Card[] Time;
    public Card[] Town;
    public Card[] Death;
    public Card[] Main;

    /// <summary>
    /// Ring buffer of the last ten forest indexes accepted by nextRandomForest, written at
    /// usedCardPlace. It starts as all zeros, so forest index 0 counts as recently used until every
    /// slot has been overwritten by other draws.
    /// </summary>
    public int[] usedCards = new int[10];
    /// <summary>
    /// Ring buffer of the last 7 random EvForest indexes. Its size bounds both the duplicate scan
    /// and the wrap-around in NextEvForestCard.
    /// </summary>
    public int[] usedEvForest = new int[7];
    /// <summary>
    /// One flag per card array. Routing clears them all with deactivateAllArrays before setting the
    /// one it wants, so normally exactly one is true when Update copies the card.
    /// </summary>
    public bool ForestArray = false;
    bool EvForestArray = false;
    bool EventArray = false;
    bool CastleArray = false;
    bool GroveArray = false;
    bool DungeonArray = false;
    bool TimeArray = false;
    bool TownArray = false;
    public bool DeathArray = false;
    public bool MainArray = false;
    /// <summary>
    /// Index into the active array. Routing changes it together with the flags, and Update turns it
    /// into the shown card on the next frame. It must stay inside the bounds of whichever array is
    /// active, or every frame's copy fails.
    /// </summary>
    public int CardNumberArray = 0;
    /// <summary>
    /// Story progress markers, copied to GameManager statics at the top of every nextCard and read
    /// back by loadSaveLocations. Main cards advance the story by setting the next marker to 1 and
    /// clearing the previous one; SavedLocation0 also uses the value 2. Several routing checks test
    /// these markers to open story cards.
    /// </summary>
    public int SavedLocation0 = 0;
    public int SavedLocation1 = 0;
    public int SavedLocation2 = 0;
    public int SavedLocation3 = 0;
    public int SavedLocation4 = 0;
    public int SavedLocation5 = 0;
    public int SavedLocation6 = 0;
    public int SavedLocation7 = 0;
    public int SavedLocation8 = 0;
    public int SavedLocation9 = 0;
    public int SavedLocation10 = 0;
    public int SavedLocation11 = 0;
    /// <summary>
    /// Number of the card on screen, copied from the active array every frame. Routing compares it
    /// against card numbers. Routing changes only flags and indexes, so while nextCard runs it
    /// still names the swiped card, except where a step assigns it directly.
    /// </summary>
    public int cardNumber;

    /// <summary>
    /// Next write slot in usedCards. It wraps to 0 after slot 9.
    /// </summary>
    public int usedCardPlace = 0;
    /// <summary>
    /// Side of the last swipe: 1 for left, 2 for right. The swipe handlers set it before calling
    /// deathCheck and nextCard, and every swipe test in the routing methods reads it.
    /// </summary>
    int swipe = 0;
    /// <summary>
    /// Set by forestAndOnward when the swiped forest card has a scripted follow-up. Each scripted
    /// branch of NextForestCard puts it back to false.
    /// </summary>
    bool Onward = false;
    /// <summary>
    /// Forest draws needed before a wilderness event. nextCard compares numForestCards with it, and
    /// pickRandomEventTime sets it to 3, 4 or 5.
    /// </summary>
    int tillForestEvent;
    /// <summary>
    /// Counts nextRandomForest calls since the last wilderness event. nextCard sets it back to 0
    /// when the event fires.
    /// </summary>
    int numForestCards;
    /// <summary>
    /// Outcome of the last fight or defend call. NextEventCard reads it immediately after that call
    /// to choose the next card.
    /// </summary>
    bool winFight;
    /// <summary>
    /// Countdown used by Event card 270. It is decremented there while SavedLocation5 or
    /// SavedLocation6 is 1, and Main entry 35 appears on the visit where it reaches 1. Start sets
    /// it to 4.
    /// </summary>
    public int tillFallenMap;

    /// <summary>
    /// Shown while the player drags toward that side. Update drives them from the begin-swipe
    /// flags.
    /// </summary>
    public GameObject leftdialog;
    public GameObject rightdialog;
    /// <summary>
    /// UI targets that Update refreshes from the active card every frame.
    /// </summary>
    public Image artImage;
    public Text dialogText;
    public Text swipeRightText;
    public Text swipeLeftText;
    public Image cardBackImage;
    /// <summary>
    /// Stat deltas of the current card for each side. Update copies them every frame, and
    /// swipeRightStats or swipeLeftStats hands them to the stats setters when a swipe finishes.
    /// </summary>
    public int rightEnergy = 0;
    public int rightKarma = 0;
    public int rightHealth = 0;
    public int rightWildlife = 0;
    public int leftEnergy = 0;
    public int leftKarma = 0;
    public int leftHealth = 0;
    public int leftWildlife = 0;

    /// <summary>
    /// Swipe detectors polled in Update. The left and right flags of rightswipe and leftswipe mark
    /// a finished swipe; beginleft and beginright mark a drag in progress. Update clears both after
    /// handling a finished swipe so it is processed once.
    /// </summary>
    public rightSwipe rightswipe;
    public LeftSwipe leftswipe;
    public beginSwipeLeft beginleft;
    public beginSwipeRight beginright;
    public bool cardActive;
    /// <summary>
    /// Copied from the active card each frame. When true, a finished swipe also advances the clock
    /// one hour, plays footsteps and dust and raises the footstep pitch.
    /// </summary>
    public bool timeChange;
    public ParticleSystem leftDust;
    public ParticleSystem rightDust;

    public AudioSource foosteps;
    /// <summary>
    /// Grows by 0.05 on each time-changing swipe and is reset to 1.0 by Start. After four such
    /// swipes it is 1.2.
    /// </summary>
    public float foostepsPitch;
    public AudioSource cardfall;

    /// <summary>
    /// Started by rain cards and stopped by NextForestCard once rainCountdown is 0, or directly by
    /// Event card 533 and by the restart path in NextDeathCard.
    /// </summary>
    public ParticleSystem rain;
    public cameraShake camShaker;
    public Animator camAnim;

    public bool aligning;
    /// <summary>
    /// Hidden at a fresh forest start in Start and by both sides of Main card 1013.
    /// </summary>
    public GameObject poison;

    /// <summary>
    /// Flag and countdown pair. While wolfBite is 1, each nextCard call lowers tillWerewolf. When
    /// tillWerewolf is 0, nextCard forces Event entry 40 and resets both. Event card 490 sets the
    /// flag.
    /// </summary>
    public int wolfBite = 0;
    public int tillWerewolf = 5;
    /// <summary>
    /// Same pattern for guilt. A right swipe on Event card 510 sets offeringsEaten, and tillGuilt
    /// then counts down to Event entry 60.
    /// </summary>
    int offeringsEaten = 0;
    int tillGuilt = 5;

    /// <summary>
    /// When 1, time cards appear at hours 6, 18 and 2 instead of 22, 8 and 18, and the castle night
    /// visit is skipped. Event card 520 sets it.
    /// </summary>
    public int areVampire = 0;
    /// <summary>
    /// Allows one castle night visit. NextCastleCard sets it when the visit fires, and the cards
    /// that call gameManager.Inn clear it.
    /// </summary>
    bool vampireTalk = false;

    /// <summary>
    /// Counted on Dungeon card 812. Only the count of exactly three can lead to Dungeon entry 19.
    /// Start resets it.
    /// </summary>
    int numOfDeadEnds = 0;

    /// <summary>
    /// bookReturn is set when forest entry 100 is drawn while favorTwo is 1. tillBookReturned then
    /// counts down to Main entry 34.
    /// </summary>
    public int bookReturn = 0;
    public int tillBookReturned = 5;

    /// <summary>
    /// Set by Main card 1034 and cleared by 1038. It lets forest entry 99 stay as drawn and lets
    /// entry 100 start the book countdown. NextEvForestCard also tests it before sending a story
    /// card to forest entry 99.
    /// </summary>
    public int favorTwo = 0;
    /// <summary>
    /// Set by a right swipe on Main card 1029 or by Main card 911, and cleared by 1030. While set,
    /// tillBunnyEscapes counts ten routed cards, and nextCard then forces Death entry 27.
    /// </summary>
    int caughtBunny = 0;
    int tillBunnyEscapes = 10;
    /// <summary>
    /// Array code that saveLastCard records before a time card. It uses the same 0 to 9 numbering
    /// as arrayNumber in arrayTest.
    /// </summary>
    int arrayBeforeTime = 0;

    public int hasStone = 0;
    /// <summary>
    /// Set by a left swipe on Main card 1044 or 1046 and persisted through
    /// GameManager.PlayerSecretOpen in nextCard.
    /// </summary>
    public int secretOpen = 0;

    /// <summary>
    /// inDungeon is 1 from entering through EvForest card 277 until Main card 1060. While it is
    /// set, NextForestCard skips the time-of-day cards.
    /// </summary>
    public int inDungeon = 0;
    /// <summary>
    /// leavingDungeon is set by Main card 1057. tillLeftDungeon then counts five routed cards
    /// before Main entry 57. This pair has the highest priority in nextCard.
    /// </summary>
    public int leavingDungeon = 0;
    public int tillLeftDungeon = 5;

    /// <summary>
    /// haveRuins is set by Main card 1031. tillRuins then counts five routed cards before Main
    /// entry 31.
    /// </summary>
    public int haveRuins = 0;
    public int tillRuins = 5;
    /// <summary>
    /// Next write slot in usedEvForest.
    /// </summary>
    int usedEvForestPlace = 0;

    /// <summary>
    /// Forest routings left before rain stops. Cards that start rain set it, and NextForestCard
    /// decrements it.
    /// </summary>
    int rainCountdown = 0;

    public bool mainSpecial = false;
    /// <summary>
    /// Set by NextIsMainEvent and read at once by NextEvForestCard, which shows a story card
    /// instead of a random event when it is true.
    /// </summary>
    bool nextIsMain = false;

    public AudioSource deathSound;

    /// <summary>
    /// When testArray is true, nextCard first forces the array named by arrayNumber through
    /// arrayTest. The routing that follows in the same call can still replace that choice.
    /// </summary>
    public bool testArray;
    public int arrayNumber;
    /// <summary>
    /// Static handle set in Awake. If more than one instance awakens, the latest one is kept.
    /// </summary>
    public static cardDisplay instance;

    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Maps arrayNumber 0 to 9 onto one array flag, in the order Forest, EvForest, Event, Castle,
    /// Grove, Dungeon, Time, Town, Death, Main. Values outside 0 to 9 leave the flags unchanged.
    /// CardNumberArray is not touched, so the current index must also exist in the chosen array.
    /// </summary>
    void arrayTest()
    {
        if (arrayNumber == 0)
        {
            deactivateAllArrays();
            ForestArray = true;
        }
        if (arrayNumber == 1)
        {
            deactivateAllArrays();
            EvForestArray = true;
        }
        if (arrayNumber == 2)
        {
            deactivateAllArrays();
            EventArray = true;
        }
        if (arrayNumber == 3)
        {
            deactivateAllArrays();
            CastleArray = true;
        }
        if (arrayNumber == 4)
        {
            deactivateAllArrays();
            GroveArray = true;
        }
        if (arrayNumber == 5)
        {
            deactivateAllArrays();
            DungeonArray = true;
        }
        if (arrayNumber == 6)
        {
            deactivateAllArrays();
            TimeArray = true;
        }
        if (arrayNumber == 7)
        {
            deactivateAllArrays();
            TownArray = true;
        }
        if (arrayNumber == 8)
        {
            deactivateAllArrays();
            DeathArray = true;
        }
        if (arrayNumber == 9)
        {
            deactivateAllArrays();
            MainArray = true;
        }
    }
    /// <summary>
    /// Sets up a run. It restores saved progress, chooses the opening array and resets the per-run
    /// counters. The swipe handlers call it again after a death card, so it also serves as the
    /// restart routine; Awake does not run again.
    /// </summary>
    void Start()
    {
        // Loads SavedLocation0 to 11 and the story counters from GameManager. The assignments
        // below overwrite every counter it loads, so only the SavedLocation markers carry into the
        // run.
        loadSaveLocations();
        deactivateAllArrays();
        // A marker of 1 opens on the Main array. CardNumberArray is not set on this path, so Main
        // shows the index it already holds: 0 on a first start, the previous index after a
        // restart.
        if (SavedLocation0 == 1)
        {
            MainArray = true;
        }
        else
        {
            poison.SetActive(false);
            ForestArray = true;
            // Random.Range with int arguments excludes the maximum, so the opening forest index is
            // 1 to 74.
            CardNumberArray = UnityEngine.Random.Range(1, 75);
        }
        // The dust effects stay stopped until a time-changing swipe plays them in Update.
        leftDust.Stop();
        rightDust.Stop();
        FindObjectOfType<SoundManager>().Stop("Main", "MainMenu");
        // Sets tillForestEvent to 3, 4 or 5 for the first wilderness event of the run.
        pickRandomEventTime();
        wolfBite = 0;
        tillWerewolf = 5;
        offeringsEaten = 0;
        tillGuilt = 5;
        areVampire = 0;
        vampireTalk = false;
        numOfDeadEnds = 0;
        hasStone = 0;
        favorTwo = 0;
        secretOpen = 0;
        caughtBunny = 0;
        tillBunnyEscapes = 10;
        inDungeon = 0;
        leavingDungeon = 0;
        tillLeftDungeon = 5;
        haveRuins = 0;
        tillRuins = 5;
        mainSpecial = false;
        // tillFallenMap restarts at 4, so three visits to Event card 270 with SavedLocation5 or
        // SavedLocation6 set are needed again before Main entry 35.
        tillFallenMap = 4;
        aligning = false;
        foostepsPitch = 1.0f;
        tillBookReturned = 5;
        bookReturn = 0;

    }

    /// <summary>
    /// Applies the right side's deltas through the stats setters, records swipe = 2, then either
    /// diverts to a death card or routes the next card. It relies on Update having copied the
    /// current card's deltas first, which Update ensures by handling swipes after the copy in the
    /// same frame.
    /// </summary>
    public void swipeRightStats()
    {
        stats.instance.setEnergy(rightEnergy);
        stats.instance.setKarma(rightKarma);
        stats.instance.setHealth(rightHealth);
        stats.instance.setWildlife(rightWildlife);
        // Recorded before deathCheck and nextCard, because both lead into routing methods that
        // branch on swipe.
        swipe = 2;
        // If the swiped card was already a death card, the swipe resets stats and restarts through
        // Start. Otherwise deathCheck may switch to a death card when the new deltas pushed a stat
        // out of range.
        if (DeathArray == false)
        {
            deathCheck();
        }
        else
        {
            stats.instance.statsDeath();
            Start();
        }
        // Re-read after the branch above. If deathCheck switched to the Death array, routing is
        // skipped so its chosen death card stays. After Start the flag is false again, and
        // nextCard runs with cardNumber still holding the death card's number, since Update has
        // not refreshed it yet.
        if (DeathArray == false)
        {
            nextCard();
        }
        // CheckCoins reads cardNumber, which still holds the swiped card's number unless a routing
        // step assigned it directly.
        CheckCoins();
        Debug.Log(SavedLocation0 + " : " + SavedLocation1 + " : " + SavedLocation2);
    }
    /// <summary>
    /// Mirror of swipeRightStats for the left side, with swipe = 1 and an extra food-bag reward.
    /// </summary>
    public void swipeLeftStats()
    {
        stats.instance.setEnergy(leftEnergy);
        stats.instance.setKarma(leftKarma);
        stats.instance.setHealth(leftHealth);
        stats.instance.setWildlife(leftWildlife);
        swipe = 1;
        if (DeathArray == false)
        {
            deathCheck();
        }
        else
        {
            stats.instance.statsDeath();
            Start();
        }
        if (DeathArray == false)
        {
            nextCard();
        }
        // Cards 58 to 69 each fill the food bag once on a left swipe. As in CheckCoins, cardNumber
        // here is the swiped card's number, because routing changes only flags and indexes.
        switch (cardNumber)
        {
            case 58:
                InventoryNew.instance.foodBagFill();
                break;
            case 59:
                InventoryNew.instance.foodBagFill();
                break;
            case 60:
                InventoryNew.instance.foodBagFill();
                break;
            case 61:
                InventoryNew.instance.foodBagFill();
                break;
            case 62:
                InventoryNew.instance.foodBagFill();
                break;
            case 63:
                InventoryNew.instance.foodBagFill();
                break;
            case 64:
                InventoryNew.instance.foodBagFill();
                break;
            case 65:
                InventoryNew.instance.foodBagFill();
                break;
            case 66:
                InventoryNew.instance.foodBagFill();
                break;
            case 67:
                InventoryNew.instance.foodBagFill();
                break;
            case 68:
                InventoryNew.instance.foodBagFill();
                break;
            case 69:
                InventoryNew.instance.foodBagFill();
                break;
 
        }
        CheckCoins();
    }

    /// <summary>
    /// Runs every frame. It first copies the active card into the UI and the cached stat and flag
    /// fields, then shows the drag dialogs, then handles a finished swipe. Every copy block reads
    /// the same CardNumberArray; if two flags were ever true at once, the later block in this order
    /// would overwrite the earlier one. A routing change made during a swipe shows on the next
    /// frame's copy.
    /// </summary>
    void Update()
    {
        if (ForestArray == true)
        {
            // Each block copies the same sixteen fields from one array. A new field shown on cards
            // has to be copied in all ten blocks to work for every array.
            artImage.sprite = Forest[CardNumberArray].cardArt;
            cardNumber = Forest[CardNumberArray].cardNumber;
            dialogText.text = Forest[CardNumberArray].dialog;
            swipeRightText.text = Forest[CardNumberArray].swipeRightDialog;
            swipeLeftText.text = Forest[CardNumberArray].swipeLeftDialog;
            timeChange = Forest[CardNumberArray].timeChange;
            cardBackImage.sprite = Forest[CardNumberArray].cardBack;
            rightEnergy = Forest[CardNumberArray].rightEnergy;
            rightKarma = Forest[CardNumberArray].rightKarma;
            rightHealth = Forest[CardNumberArray].rightHealth;
            rightWildlife = Forest[CardNumberArray].rightWildlife;
            leftEnergy = Forest[CardNumberArray].leftEnergy;
            leftKarma = Forest[CardNumberArray].leftKarma;
            leftHealth = Forest[CardNumberArray].leftHealth;
            leftWildlife = Forest[CardNumberArray].leftWildlife;
            cardActive = Forest[CardNumberArray].cardActive;
        }
        if (EvForestArray == true)
        {
            artImage.sprite = EvForest[CardNumberArray].cardArt;
            cardNumber = EvForest[CardNumberArray].cardNumber;
            dialogText.text = EvForest[CardNumberArray].dialog;
            swipeRightText.text = EvForest[CardNumberArray].swipeRightDialog;
            swipeLeftText.text = EvForest[CardNumberArray].swipeLeftDialog;
            cardBackImage.sprite = EvForest[CardNumberArray].cardBack;
            timeChange = EvForest[CardNumberArray].timeChange;
            rightEnergy = EvForest[CardNumberArray].rightEnergy;
            rightKarma = EvForest[CardNumberArray].rightKarma;
            rightHealth = EvForest[CardNumberArray].rightHealth;
            rightWildlife = EvForest[CardNumberArray].rightWildlife;
            leftEnergy = EvForest[CardNumberArray].leftEnergy;
            leftKarma = EvForest[CardNumberArray].leftKarma;
            leftHealth = EvForest[CardNumberArray].leftHealth;
            leftWildlife = EvForest[CardNumberArray].leftWildlife;
            cardActive = EvForest[CardNumberArray].cardActive;
        }
        if (EventArray == true)
        {
            artImage.sprite = Event[CardNumberArray].cardArt;
            cardNumber = Event[CardNumberArray].cardNumber;
            dialogText.text = Event[CardNumberArray].dialog;
            swipeRightText.text = Event[CardNumberArray].swipeRightDialog;
            swipeLeftText.text = Event[CardNumberArray].swipeLeftDialog;
            cardBackImage.sprite = Event[CardNumberArray].cardBack;
            timeChange = Event[CardNumberArray].timeChange;
            rightEnergy = Event[CardNumberArray].rightEnergy;
            rightKarma = Event[CardNumberArray].rightKarma;
            rightHealth = Event[CardNumberArray].rightHealth;
            rightWildlife = Event[CardNumberArray].rightWildlife;
            leftEnergy = Event[CardNumberArray].leftEnergy;
            leftKarma = Event[CardNumberArray].leftKarma;
            leftHealth = Event[CardNumberArray].leftHealth;
            leftWildlife = Event[CardNumberArray].leftWildlife;
            cardActive = Event[CardNumberArray].cardActive;
        }
        if (CastleArray == true)
        {
            artImage.sprite = Castle[CardNumberArray].cardArt;
            cardNumber = Castle[CardNumberArray].cardNumber;
            dialogText.text = Castle[CardNumberArray].dialog;
            swipeRightText.text = Castle[CardNumberArray].swipeRightDialog;
            swipeLeftText.text = Castle[CardNumberArray].swipeLeftDialog;
            cardBackImage.sprite = Castle[CardNumberArray].cardBack;
            timeChange = Castle[CardNumberArray].timeChange;
            rightEnergy = Castle[CardNumberArray].rightEnergy;
            rightKarma = Castle[CardNumberArray].rightKarma;
            rightHealth = Castle[CardNumberArray].rightHealth;
            rightWildlife = Castle[CardNumberArray].rightWildlife;
            leftEnergy = Castle[CardNumberArray].leftEnergy;
            leftKarma = Castle[CardNumberArray].leftKarma;
            leftHealth = Castle[CardNumberArray].leftHealth;
            leftWildlife = Castle[CardNumberArray].leftWildlife;
            cardActive = Castle[CardNumberArray].cardActive;
        }
        if (GroveArray == true)
        {
            artImage.sprite = Grove[CardNumberArray].cardArt;
            cardNumber = Grove[CardNumberArray].cardNumber;
            dialogText.text = Grove[CardNumberArray].dialog;
            swipeRightText.text = Grove[CardNumberArray].swipeRightDialog;
            swipeLeftText.text = Grove[CardNumberArray].swipeLeftDialog;
            cardBackImage.sprite = Grove[CardNumberArray].cardBack;
            timeChange = Grove[CardNumberArray].timeChange;
            rightEnergy = Grove[CardNumberArray].rightEnergy;
            rightKarma = Grove[CardNumberArray].rightKarma;
            rightHealth = Grove[CardNumberArray].rightHealth;
            rightWildlife = Grove[CardNumberArray].rightWildlife;
            leftEnergy = Grove[CardNumberArray].leftEnergy;
            leftKarma = Grove[CardNumberArray].leftKarma;
            leftHealth = Grove[CardNumberArray].leftHealth;
            leftWildlife = Grove[CardNumberArray].leftWildlife;
            cardActive = Grove[CardNumberArray].cardActive;
        }
        if (DungeonArray == true)
        {
            artImage.sprite = Dungeon[CardNumberArray].cardArt;
            cardNumber = Dungeon[CardNumberArray].cardNumber;
            dialogText.text = Dungeon[CardNumberArray].dialog;
            swipeRightText.text = Dungeon[CardNumberArray].swipeRightDialog;
            swipeLeftText.text = Dungeon[CardNumberArray].swipeLeftDialog;
            cardBackImage.sprite = Dungeon[CardNumberArray].cardBack;
            timeChange = Dungeon[CardNumberArray].timeChange;
            rightEnergy = Dungeon[CardNumberArray].rightEnergy;
            rightKarma = Dungeon[CardNumberArray].rightKarma;
            rightHealth = Dungeon[CardNumberArray].rightHealth;
            rightWildlife = Dungeon[CardNumberArray].rightWildlife;
            leftEnergy = Dungeon[CardNumberArray].leftEnergy;
            leftKarma = Dungeon[CardNumberArray].leftKarma;
            leftHealth = Dungeon[CardNumberArray].leftHealth;
            leftWildlife = Dungeon[CardNumberArray].leftWildlife;
            cardActive = Dungeon[CardNumberArray].cardActive;
        }
        if (TimeArray == true)
        {
            artImage.sprite = Time[CardNumberArray].cardArt;
            cardNumber = Time[CardNumberArray].cardNumber;
            dialogText.text = Time[CardNumberArray].dialog;
            swipeRightText.text = Time[CardNumberArray].swipeRightDialog;
            swipeLeftText.text = Time[CardNumberArray].swipeLeftDialog;
            cardBackImage.sprite = Time[CardNumberArray].cardBack;
            timeChange = Time[CardNumberArray].timeChange;
            rightEnergy = Time[CardNumberArray].rightEnergy;
            rightKarma = Time[CardNumberArray].rightKarma;
            rightHealth = Time[CardNumberArray].rightHealth;
            rightWildlife = Time[CardNumberArray].rightWildlife;
            leftEnergy = Time[CardNumberArray].leftEnergy;
            leftKarma = Time[CardNumberArray].leftKarma;
            leftHealth = Time[CardNumberArray].leftHealth;
            leftWildlife = Time[CardNumberArray].leftWildlife;
            cardActive = Time[CardNumberArray].cardActive;
        }
        if (TownArray == true)
        {
            artImage.sprite = Town[CardNumberArray].cardArt;
            cardNumber = Town[CardNumberArray].cardNumber;
            dialogText.text = Town[CardNumberArray].dialog;
            swipeRightText.text = Town[CardNumberArray].swipeRightDialog;
            swipeLeftText.text = Town[CardNumberArray].swipeLeftDialog;
            cardBackImage.sprite = Town[CardNumberArray].cardBack;
            timeChange = Town[CardNumberArray].timeChange;
            rightEnergy = Town[CardNumberArray].rightEnergy;
            rightKarma = Town[CardNumberArray].rightKarma;
            rightHealth = Town[CardNumberArray].rightHealth;
            rightWildlife = Town[CardNumberArray].rightWildlife;
            leftEnergy = Town[CardNumberArray].leftEnergy;
            leftKarma = Town[CardNumberArray].leftKarma;
            leftHealth = Town[CardNumberArray].leftHealth;
            leftWildlife = Town[CardNumberArray].leftWildlife;
            cardActive = Town[CardNumberArray].cardActive;
        }
        if (DeathArray == true)
        {
            artImage.sprite = Death[CardNumberArray].cardArt;
            cardNumber = Death[CardNumberArray].cardNumber;
            dialogText.text = Death[CardNumberArray].dialog;
            swipeRightText.text = Death[CardNumberArray].swipeRightDialog;
            swipeLeftText.text = Death[CardNumberArray].swipeLeftDialog;
            cardBackImage.sprite = Death[CardNumberArray].cardBack;
            timeChange = Death[CardNumberArray].timeChange;
            rightEnergy = Death[CardNumberArray].rightEnergy;
            rightKarma = Death[CardNumberArray].rightKarma;
            rightHealth = Death[CardNumberArray].rightHealth;
            rightWildlife = Death[CardNumberArray].rightWildlife;
            leftEnergy = Death[CardNumberArray].leftEnergy;
            leftKarma = Death[CardNumberArray].leftKarma;
            leftHealth = Death[CardNumberArray].leftHealth;
            leftWildlife = Death[CardNumberArray].leftWildlife;
            cardActive = Death[CardNumberArray].cardActive;
        }
        if (MainArray == true)
        {
            artImage.sprite = Main[CardNumberArray].cardArt;
            cardNumber = Main[CardNumberArray].cardNumber;
            dialogText.text = Main[CardNumberArray].dialog;
            swipeRightText.text = Main[CardNumberArray].swipeRightDialog;
            swipeLeftText.text = Main[CardNumberArray].swipeLeftDialog;
            cardBackImage.sprite = Main[CardNumberArray].cardBack;
            timeChange = Main[CardNumberArray].timeChange;
            rightEnergy = Main[CardNumberArray].rightEnergy;
            rightKarma = Main[CardNumberArray].rightKarma;
            rightHealth = Main[CardNumberArray].rightHealth;
            rightWildlife = Main[CardNumberArray].rightWildlife;
            leftEnergy = Main[CardNumberArray].leftEnergy;
            leftKarma = Main[CardNumberArray].leftKarma;
            leftHealth = Main[CardNumberArray].leftHealth;
            leftWildlife = Main[CardNumberArray].leftWildlife;
            cardActive = Main[CardNumberArray].cardActive;
        }

        // The three SetActive calls leave the dialog active for as long as the drag flag holds. On
        // any frame without the flag the dialog is hidden.
        if (beginleft.left == true)
        {
            leftdialog.SetActive(true);
            leftdialog.SetActive(false);
            leftdialog.SetActive(true);
        }
        else
        {
            leftdialog.SetActive(false);
        }
        if (beginright.right == true)
        {
            rightdialog.SetActive(true);
            rightdialog.SetActive(false);
            rightdialog.SetActive(true);
        }
        else
        {
            rightdialog.SetActive(false);
        }
        // Effects and nextHour run before swipeLeftStats, so curTime has already moved on when the
        // routing inside it checks for time-of-day cards.
        if (leftswipe.left == true)
        {
            // Only cards flagged timeChange play footsteps and dust, move the clock on one hour and
            // raise the footstep pitch.
            if (timeChange)
            {
                foosteps.Play();
                leftDust.Play();
                gameManager.nextHour();
                foostepsPitch += 0.05f;
                foosteps.pitch = foostepsPitch;
                foosteps.Play();
            }

            // Applies the stats and routes the next card. The detector flags are cleared
            // afterwards so the same swipe is not handled again on the next frame, and
            // trackDrift's resetPosition is then called.
            swipeLeftStats();
            swipe = 1;
            leftswipe.left = false;
            beginleft.left = false;
            trackDrift.instance.resetPosition();
        }
        // Same sequence for a right swipe, with the right-side dust and swipeRightStats.
        if (rightswipe.right == true)
        {
            if (timeChange)
            {
                foosteps.Play(2ul);
                rightDust.Play();
                gameManager.nextHour();
                foostepsPitch += 0.05f;
                foosteps.pitch = foostepsPitch;
                foosteps.Play();
            }
            swipeRightStats();
            swipe = 2;
            rightswipe.right = false;
            beginright.right = false;
            trackDrift.instance.resetPosition();
        }
    }

    /// <summary>
    /// Picks the next card after a swipe. It first copies progress into GameManager statics, so the
    /// saved values are those from before this routing, and changes made below are saved on the
    /// following call. A priority chain follows. For each timed story pair, a countdown at 0 forces
    /// its card, and an active flag counts one step down and routes normally. Only the first
    /// matching branch runs. Below the pairs come the wilderness event trigger, the 911 follow-up
    /// and plain dispatch by cardNumber range.
    /// </summary>
    public void nextCard()
    {
        // Test hook. The routing below can override the array that arrayTest forces.
        if (testArray)
        {
            arrayTest();
        }
        // loadSaveLocations reads these statics back at the next Start.
        GameManager.saveLocation0 = SavedLocation0;
        GameManager.saveLocation1 = SavedLocation1;
        GameManager.saveLocation2 = SavedLocation2;
        GameManager.saveLocation3 = SavedLocation3;
        GameManager.saveLocation4 = SavedLocation4;
        GameManager.saveLocation5 = SavedLocation5;
        GameManager.saveLocation6 = SavedLocation6;
        GameManager.saveLocation7 = SavedLocation7;
        GameManager.saveLocation8 = SavedLocation8;
        GameManager.saveLocation9 = SavedLocation9;
        GameManager.saveLocation10 = SavedLocation10;
        GameManager.saveLocation11 = SavedLocation11;

        // Only the story flags and tillFallenMap are saved. The other countdowns restart from
        // Start's defaults in a new run.
        GameManager.TillFallenMap = tillFallenMap;
        GameManager.PlayerWolfBite = wolfBite;
        GameManager.PlayerOfferingsEaten = offeringsEaten;
        GameManager.PlayerAreVampire = areVampire;
        GameManager.PlayerHasStone = hasStone;
        GameManager.PlayerFavorTwo = favorTwo;
        GameManager.PlayerSecretOpen = secretOpen;
        GameManager.PlayerCaughtBunny = caughtBunny;
        GameManager.PlayerInDungeon = inDungeon;
        GameManager.PlayerLeavingDungeon = leavingDungeon;
        GameManager.PlayerHaveRuins = haveRuins;
        GameManager.PlayerBookReturn = bookReturn;
        // Each countdown check sits before its flag check, so a countdown at 0 fires while its
        // flag is still 1. Example: with leavingDungeon set and tillLeftDungeon at 5, five calls
        // lower it to 0 and the sixth call shows Main entry 57 and resets both.
        if (tillLeftDungeon == 0)
        {
            leavingDungeon = 0;
            tillLeftDungeon = 5;
            deactivateAllArrays();
            MainArray = true;
            CardNumberArray = 57;
        }
        else if (leavingDungeon == 1)
        {
            // While this pair is counting, the pairs below do not tick and the wilderness event
            // cannot trigger, because the chain stops at the first branch that matches.
            tillLeftDungeon--;
            // Dispatch by the swiped card's number. Each range goes to one routing method, and
            // those methods key their own switches on the same cardNumber. This dispatch appears
            // unchanged in every counting branch and in the final else.
            if (cardNumber >= 1 && cardNumber <= 250)
            {
                NextForestCard();
            }

            if (cardNumber >= 251 && cardNumber <= 350)
            {
                NextEvForestCard();
            }
            if (cardNumber >= 351 && cardNumber <= 400)
            {
            }
            if (cardNumber >= 401 && cardNumber <= 449)
            {
                NextCastleCard();
            }
            if (cardNumber >= 450 && cardNumber <= 700)
            {
                NextEventCard();
            }
            if (cardNumber >= 751 && cardNumber <= 800)
            {
                NextGroveCard();
            }
            if (cardNumber >= 801 && cardNumber <= 850)
            {
                NextDungeonCard();
            }
            if (cardNumber >= 851 && cardNumber <= 874)
            {
                NextTimeCard();
            }
            if (cardNumber >= 875 && cardNumber <= 899)
            {
                NextTownCard();
            }
            if (cardNumber >= 900 && cardNumber <= 999)
            {
                NextDeathCard();
            }
            if (cardNumber >= 1000 && cardNumber <= 1200)
            {
                NextMainCard();
            }
        }
        else if (tillRuins == 0)
        {
            // Ruins countdown. After Main card 1031 sets haveRuins, five routed cards pass, and
            // the next call shows Main entry 31.
            haveRuins = 0;
            tillRuins = 5;
            deactivateAllArrays();
            MainArray = true;
            CardNumberArray = 31;
        }
        else if (haveRuins == 1)
        {
            // Ticks only while the dungeon-exit pair above is idle.
            tillRuins--;
            if (cardNumber >= 1 && cardNumber <= 250)
            {
                NextForestCard();
            }

            if (cardNumber >= 251 && cardNumber <= 350)
            {
                NextEvForestCard();
            }
            if (cardNumber >= 351 && cardNumber <= 400)
            {
            }
            if (cardNumber >= 401 && cardNumber <= 449)
            {
                NextCastleCard();
            }
            if (cardNumber >= 450 && cardNumber <= 700)
            {
                NextEventCard();
            }
            if (cardNumber >= 751 && cardNumber <= 800)
            {
                NextGroveCard();
            }
            if (cardNumber >= 801 && cardNumber <= 850)
            {
                NextDungeonCard();
            }
            if (cardNumber >= 851 && cardNumber <= 874)
            {
                NextTimeCard();
            }
            if (cardNumber >= 875 && cardNumber <= 899)
            {
                NextTownCard();
            }
            if (cardNumber >= 900 && cardNumber <= 999)
            {
                NextDeathCard();
            }
            if (cardNumber >= 1000 && cardNumber <= 1200)
            {
                NextMainCard();
            }
        }
        else if (tillBookReturned == 0)
        {
            // Book countdown, started when forest entry 100 is drawn with favorTwo at 1. It ends
            // on Main entry 34 and clears the flag.
            deactivateAllArrays();
            MainArray = true;
            CardNumberArray = 34;
            bookReturn = 0;
            tillBookReturned = 5;

        }
        else if (bookReturn == 1)
        {
            tillBookReturned--;
            if (cardNumber >= 1 && cardNumber <= 250)
            {
                NextForestCard();
            }

            if (cardNumber >= 251 && cardNumber <= 350)
            {
                NextEvForestCard();
            }
            if (cardNumber >= 351 && cardNumber <= 400)
            {
            }
            if (cardNumber >= 401 && cardNumber <= 449)
            {
                NextCastleCard();
            }
            if (cardNumber >= 450 && cardNumber <= 700)
            {
                NextEventCard();
            }
            if (cardNumber >= 751 && cardNumber <= 800)
            {
                NextGroveCard();
            }
            if (cardNumber >= 801 && cardNumber <= 850)
            {
                NextDungeonCard();
            }
            if (cardNumber >= 851 && cardNumber <= 874)
            {
                NextTimeCard();
            }
            if (cardNumber >= 875 && cardNumber <= 899)
            {
                NextTownCard();
            }
            if (cardNumber >= 900 && cardNumber <= 999)
            {
                NextDeathCard();
            }
            if (cardNumber >= 1000 && cardNumber <= 1200)
            {
                NextMainCard();
            }
        }
        else if (tillBunnyEscapes == 0)
        {
            // Bunny countdown. After caughtBunny is set, ten routed cards pass, and the next call
            // shows Death entry 27. Main card 1030 clears the flag and restores the count, so
            // reaching that card first avoids this branch.
            caughtBunny = 0;
            tillBunnyEscapes = 10;
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 27;
        }
        else if (caughtBunny == 1)
        {
            tillBunnyEscapes--;
            if (cardNumber >= 1 && cardNumber <= 250)
            {
                NextForestCard();
            }

            if (cardNumber >= 251 && cardNumber <= 350)
            {
                NextEvForestCard();
            }
            if (cardNumber >= 351 && cardNumber <= 400)
            {
            }
            if (cardNumber >= 401 && cardNumber <= 449)
            {
                NextCastleCard();
            }
            if (cardNumber >= 450 && cardNumber <= 700)
            {
                NextEventCard();
            }
            if (cardNumber >= 751 && cardNumber <= 800)
            {
                NextGroveCard();
            }
            if (cardNumber >= 801 && cardNumber <= 850)
            {
                NextDungeonCard();
            }
            if (cardNumber >= 851 && cardNumber <= 874)
            {
                NextTimeCard();
            }
            if (cardNumber >= 875 && cardNumber <= 899)
            {
                NextTownCard();
            }
            if (cardNumber >= 900 && cardNumber <= 999)
            {
                NextDeathCard();
            }
            if (cardNumber >= 1000 && cardNumber <= 1200)
            {
                NextMainCard();
            }
        }
        else if (tillWerewolf == 0)
        {
            // Werewolf countdown started by Event card 490. Event entry 40 comes after five routed
            // cards.
            tillWerewolf = 5;
            wolfBite = 0;
            deactivateAllArrays();
            EventArray = true;
            CardNumberArray = 40;
        }
        else if (wolfBite == 1)
        {
            tillWerewolf--;
            if (cardNumber >= 1 && cardNumber <= 250)
            {
                NextForestCard();
            }

            if (cardNumber >= 251 && cardNumber <= 350)
            {
                NextEvForestCard();
            }
            if (cardNumber >= 351 && cardNumber <= 400)
            {
            }
            if (cardNumber >= 401 && cardNumber <= 449)
            {
                NextCastleCard();
            }
            if (cardNumber >= 450 && cardNumber <= 700)
            {
                NextEventCard();
            }
            if (cardNumber >= 751 && cardNumber <= 800)
            {
                NextGroveCard();
            }
            if (cardNumber >= 801 && cardNumber <= 850)
            {
                NextDungeonCard();
            }
            if (cardNumber >= 851 && cardNumber <= 874)
            {
                NextTimeCard();
            }
            if (cardNumber >= 875 && cardNumber <= 899)
            {
                NextTownCard();
            }
            if (cardNumber >= 900 && cardNumber <= 999)
            {
                NextDeathCard();
            }
            if (cardNumber >= 1000 && cardNumber <= 1200)
            {
                NextMainCard();
            }
        }
        else if (tillGuilt == 0)
        {
            // Guilt countdown started by a right swipe on Event card 510. Event entry 60 comes
            // after five routed cards.
            offeringsEaten = 0;
            tillGuilt = 5;
            deactivateAllArrays();
            EventArray = true;
            CardNumberArray = 60;
        }
        else if (offeringsEaten == 1)
        {
            tillGuilt--;
            if (cardNumber >= 1 && cardNumber <= 250)
            {
                NextForestCard();
            }

            if (cardNumber >= 251 && cardNumber <= 350)
            {
                NextEvForestCard();
            }
            if (cardNumber >= 351 && cardNumber <= 400)
            {
            }
            if (cardNumber >= 401 && cardNumber <= 449)
            {
                NextCastleCard();
            }
            if (cardNumber >= 450 && cardNumber <= 700)
            {
                NextEventCard();
            }
            if (cardNumber >= 751 && cardNumber <= 800)
            {
                NextGroveCard();
            }
            if (cardNumber >= 801 && cardNumber <= 850)
            {
                NextDungeonCard();
            }
            if (cardNumber >= 851 && cardNumber <= 874)
            {
                NextTimeCard();
            }
            if (cardNumber >= 875 && cardNumber <= 899)
            {
                NextTownCard();
            }
            if (cardNumber >= 900 && cardNumber <= 999)
            {
                NextDeathCard();
            }
            if (cardNumber >= 1000 && cardNumber <= 1200)
            {
                NextMainCard();
            }
        }
        else if (ForestArray && numForestCards >= tillForestEvent)
        {
            // Wilderness event, taken when a forest card is showing and tillForestEvent forest
            // draws have been counted. NextEvForestCard then sees the forest card's number, which
            // none of its cases list. It therefore draws a random event, unless NextIsMainEvent
            // calls for a story card. A fresh threshold of 3 to 5 is then rolled.
            deactivateAllArrays();
            EvForestArray = true;
            NextEvForestCard();
            numForestCards = 0;
            pickRandomEventTime();
        }
        else if (cardNumber == 911 && SavedLocation2 == 1)
        {
            // Reached after NextDeathCard saves the player from a wildlife death with
            // SavedLocation2 set. That step switched to Main and set cardNumber to 911 directly,
            // and this branch shows Main entry 28.
            MainArray = true;
            CardNumberArray = 28;
        }
        else
        {
            if (cardNumber >= 1 && cardNumber <= 250)
            {
                NextForestCard();
            }

            if (cardNumber >= 251 && cardNumber <= 350)
            {
                NextEvForestCard();
            }
            if (cardNumber >= 351 && cardNumber <= 400)
            {
            }
            if (cardNumber >= 401 && cardNumber <= 449)
            {
                NextCastleCard();
            }
            if (cardNumber >= 450 && cardNumber <= 700)
            {
                NextEventCard();
            }
            if (cardNumber >= 751 && cardNumber <= 800)
            {
                NextGroveCard();
            }
            if (cardNumber >= 801 && cardNumber <= 850)
            {
                NextDungeonCard();
            }
            if (cardNumber >= 851 && cardNumber <= 874)
            {
                NextTimeCard();
            }
            if (cardNumber >= 875 && cardNumber <= 899)
            {
                NextTownCard();
            }
            if (cardNumber >= 900 && cardNumber <= 999)
            {
                NextDeathCard();
            }
            if (cardNumber >= 1000 && cardNumber <= 1200)
            {
                NextMainCard();
            }
        }
    }

    /// <summary>
    /// Routes after a forest card, or when another method hands control to the forest. The order
    /// is: tick the rain, take scripted follow-ups for cards that forestAndOnward lists, show
    /// time-of-day cards, handle card 256, and finally draw at random. Because the time checks come
    /// before the draw, a forest routing at one of those hours shows the time card and records the
    /// previous array through saveLastCard.
    /// </summary>
    public void NextForestCard()
    {
        // The countdown ticks before any draw below, so a draw that starts rain is counted from
        // the next forest routing on. Example: entry 35 sets 4, and the rain stops on the fourth
        // forest routing after it.
        if (rainCountdown != 0)
        {
            rainCountdown--;
        }
        // Also runs when the count was already 0, so rain started without a count, as by Event
        // card 280, stops at the next forest routing.
        if (rainCountdown == 0)
        {
            rain.Stop();
        }

        // forestAndOnward returns true for forest cards with a scripted follow-up. The switch
        // below has a case for each number it lists.
        if (forestAndOnward())
        {
            switch (cardNumber)
            {
                // Scripted cases show a fixed forest entry for one swipe side and a random draw
                // for the other. For card 2, a left swipe shows entry 155 and a right swipe draws
                // at random.
                case 2:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 155;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                // Cards 3, 5, 6, 24, 70, 75, 80, 87, 88, 105, 107, 114, 123, 146, 204, 208 and 236
                // script the right swipe. Cards 2, 32, 38, 46, 48, 55, 73, 96, 101, 115, 122, 139,
                // 140, 203, 228 and 229 script the left.
                case 3:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 156;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 5:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 157;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 6:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 158;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                // Cards 21, 112, 206, 235 and 237 lead to their entry on either side.
                case 21:
                    deactivateAllArrays();
                    ForestArray = true;
                    CardNumberArray = 160;
                    Onward = false;
                    break;
                case 24:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 161;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 32:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 162;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 38:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 163;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 46:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 164;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 48:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 165;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                // Cards 54, 109, 120, 232 and 234 script both sides; here left shows entry 166 and
                // right shows 167.
                case 54:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 166;
                    }
                    else
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 167;
                    }
                    Onward = false;
                    break;
                case 55:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 168;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 70:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 169;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 75:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 170;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 80:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 171;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 87:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 172;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 88:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 173;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 96:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 174;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 101:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 175;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 105:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 176;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                // Shares entry 176 with card 105.
                case 107:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 176;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                // A left swipe on card 109 leads to Death entry 35 instead of a forest entry.
                case 109:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        DeathArray = true;
                        CardNumberArray = 35;
                    }
                    else
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 177;
                    }
                    Onward = false;
                    break;

                case 112:
                    deactivateAllArrays();
                    ForestArray = true;
                    CardNumberArray = 178;
                    Onward = false;
                    break;
                case 114:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 179;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 115:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 180;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 120:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 181;
                    }
                    else
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 182;
                    }
                    Onward = false;
                    break;
                case 122:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 183;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 123:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 184;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 139:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 185;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 140:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 187;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 146:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 186;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 208:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 194;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 204:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        // Random.Range(58, 69) gives 58 to 68, and subtracting 1 gives forest
                        // entries 57 to 67.
                        CardNumberArray = Random.Range(58, 69) - 1;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 206:
                    deactivateAllArrays();
                    ForestArray = true;
                    // Gives 66 or 67, because the maximum 68 is excluded.
                    CardNumberArray = Random.Range(66, 68);
                    Onward = false;
                    break;
                case 73:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 188;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 232:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 189;
                    }
                    else
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 190;
                    }
                    Onward = false;
                    break;
                case 234:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 191;
                    }
                    else
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 190;
                    }
                    Onward = false;
                    break;
                // A right swipe enters the Town array at entry 2 and passes two track names to
                // SoundManager.Stop.
                case 236:
                    if (swipe == 2)
                    {
                        deactivateAllArrays();
                        TownArray = true;
                        CardNumberArray = 2;
                        FindObjectOfType<SoundManager>().Stop("Town", "Main");
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 235:
                    deactivateAllArrays();
                    ForestArray = true;
                    CardNumberArray = 192;
                    Onward = false;
                    break;
                case 237:
                    deactivateAllArrays();
                    ForestArray = true;
                    CardNumberArray = 193;
                    Onward = false;
                    break;
                case 203:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        CardNumberArray = 159;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                // A left swipe enters EvForest entry 36.
                case 228:
                    if (swipe == 1)
                    {
                        deactivateAllArrays();
                        EvForestArray = true;
                        CardNumberArray = 36;
                    }
                    else
                    {
                        randomForestCall();
                    }
                    Onward = false;
                    break;
                case 229:
                    // A left swipe picks one of sixteen fixed indexes with equal chance, since
                    // Random.Range(1, 17) gives 1 to 16. No flag is changed, so the index applies
                    // to the array that is already active.
                    if (swipe == 1)
                    {
                        int dungeon = Random.Range(1, 17);
                        switch (dungeon)
                        {
                            case 1:
                                CardNumberArray = 57;
                                break;
                            case 2:
                                CardNumberArray = 58;
                                break;
                            case 3:
                                CardNumberArray = 59;
                                break;
                            case 4:
                                CardNumberArray = 60;
                                break;
                            case 5:
                                CardNumberArray = 61;
                                break;
                            case 6:
                                CardNumberArray = 62;
                                break;
                            case 7:
                                CardNumberArray = 63;
                                break;
                            case 8:
                                CardNumberArray = 64;
                                break;
                            case 9:
                                CardNumberArray = 65;
                                break;
                            case 10:
                                CardNumberArray = 66;
                                break;
                            case 11:
                                CardNumberArray = 67;
                                break;
                            case 12:
                                CardNumberArray = 68;
                                break;
                            case 13:
                                CardNumberArray = 75;
                                break;
                            case 14:
                                CardNumberArray = 76;
                                break;
                            case 15:
                                CardNumberArray = 96;
                                break;
                            case 16:
                                CardNumberArray = 111;
                                break;
                        }
                    }
                    else
                    {
                        randomForestCall();
                    }
                    break;
                    
                // Cards 67 to 69 switch to the Death array at the current index and set cardNumber
                // to 911 directly, so later steps of the same swipe see 911.
                case 67:
                    deactivateAllArrays();
                    DeathArray = true;
                    cardNumber = 911;
                    break;
                case 68:
                    deactivateAllArrays();
                    DeathArray = true;
                    cardNumber = 911;
                    break;
                case 69:
                    deactivateAllArrays();
                    DeathArray = true;
                    cardNumber = 911;
                    break;
            }
        }
        else if (gameManager.curTime == 22 && areVampire != 1 && inDungeon == 0)
        {
            // Time-of-day cards, skipped inside the dungeon. Without areVampire they come at hours
            // 22, 8 and 18, as Time entries 0, 2 and 4. With it they come at 6, 18 and 2, as
            // entries 1, 2 and 4. saveLastCard records which array was showing before the time
            // card.
            saveLastCard();
            deactivateAllArrays();
            TimeArray = true;
            CardNumberArray = 0;
        }
        else if (gameManager.curTime == 8 && areVampire != 1 && inDungeon == 0)
        {
            saveLastCard();
            deactivateAllArrays();
            TimeArray = true;
            CardNumberArray = 2;
        }
        else if (gameManager.curTime == 18 && areVampire != 1 && inDungeon == 0)
        {
            saveLastCard();
            deactivateAllArrays();
            TimeArray = true;
            CardNumberArray = 4;
        }
        else if (gameManager.curTime == 6 && areVampire == 1 && inDungeon == 0)
        {
            saveLastCard();
            deactivateAllArrays();
            TimeArray = true;
            CardNumberArray = 1;
        }
        else if (gameManager.curTime == 18 && areVampire == 1 && inDungeon == 0)
        {
            saveLastCard();
            deactivateAllArrays();
            TimeArray = true;
            CardNumberArray = 2;
        }
        else if (gameManager.curTime == 2 && areVampire == 1 && inDungeon == 0)
        {
            saveLastCard();
            deactivateAllArrays();
            TimeArray = true;
            CardNumberArray = 4;
        }
        else if (cardNumber == 256)
        {
            // EvForest card 256 hands control here through NextForestCard. It leads to forest
            // entry 80 when no time card comes first.
            saveLastCard();
            deactivateAllArrays();
            ForestArray = true;
            CardNumberArray = 80;
        }
        else
        {
            // Every other case draws a random forest entry.
            nextRandomForest(); 
        }
    }
    /// <summary>
    /// Draws a forest index from 0 to 169 that is not among the last ten in usedCards. It adjusts
    /// the index for time of day and story flags, shows it and records it. It also counts the draw
    /// toward the next wilderness event and applies side effects for certain entries.
    /// </summary>
    void nextRandomForest()
    {
        // Counted on every draw, including draws reached from other arrays through NextForestCard.
        // nextCard compares the count with tillForestEvent.
        numForestCards++;
        bool drawAgain = true;
        int randomForest = 0;
        // Each pass draws one value and rejects it if any slot of usedCards holds it. With ten
        // slots and 170 possible values, a free value always exists.
        while (drawAgain)
        {
            drawAgain = false;
            int rand = Random.Range(0, 170);
            for (int i = 0; i < usedCards.Length; i++)
            {
                if (usedCards[i] == rand)
                {
                    drawAgain = true;
                }
            }
            if (!drawAgain)
            {
                randomForest = rand;
                // Draws of 155 to 169 are swapped for a random entry from 58 to 68, since
                // Random.Range(1, 12) gives 1 to 11. The swapped value is not checked against
                // usedCards, so it can repeat a recent entry.
                if (randomForest > 154 && randomForest <= 170)
                {
                    int randDungeon = Random.Range(1, 12);
                    if (randDungeon == 1)
                    {
                        randomForest = 58;
                    }
                    if (randDungeon == 2)
                    {
                        randomForest = 59;
                    }
                    if (randDungeon == 3)
                    {
                        randomForest = 60;
                    }
                    if (randDungeon == 4)
                    {
                        randomForest = 61;
                    }
                    if (randDungeon == 5)
                    {
                        randomForest = 62;
                    }
                    if (randDungeon == 6)
                    {
                        randomForest = 63;
                    }
                    if (randDungeon == 7)
                    {
                        randomForest = 64;
                    }
                    if (randDungeon == 8)
                    {
                        randomForest = 65;
                    }
                    if (randDungeon == 9)
                    {
                        randomForest = 66;
                    }
                    if (randDungeon == 10)
                    {
                        randomForest = 67;
                    }
                    if (randDungeon == 11)
                    {
                        randomForest = 68;
                    }
                    if (randDungeon == 12)
                    {
                        randomForest = 57;
                    }
                }
                else
                {
                    // Entry 120 becomes 121 when the hour is above 22 or below 4.
                    if (randomForest == 120 && (gameManager.curTime > 22 || gameManager.curTime < 4))
                    {
                        randomForest = randomForest + 1;
                    }
                    else if (randomForest == 78 && (gameManager.curTime > 20 || gameManager.curTime < 4))
                    {
                        // Entry 78 is redrawn when the hour is above 20 or below 4. The inner loop
                        // draws from 0 to 153 and rejects 78 and anything in usedCards.
                        drawAgain = true;
                        while (drawAgain)
                        {
                            int rand2 = Random.Range(0, 154);
                            drawAgain = rand2 == 78;
                            for (int i = 0; i < usedCards.Length; i++)
                            {
                                if (usedCards[i] == rand2)
                                {
                                    drawAgain = true;
                                }
                            }
                            if (!drawAgain)
                            {
                                randomForest = rand2;
                            }
                        }
                    }
                    else if (randomForest == 99 && favorTwo != 1)
                    {
                        // Without favorTwo, entry 99 becomes 100. The switch below checks favorTwo
                        // again, so a 100 produced by this swap never starts the book countdown.
                        randomForest = randomForest + 1;
                    }
                }
                // The final index, after any swap, is both shown and recorded. A later repeat is
                // blocked on the swapped value, not on the raw draw.
                CardNumberArray = randomForest;

                // Ring buffer write. The slot at usedCardPlace takes the index and the slot moves
                // on; after a write to slot 9 the next write goes to slot 0.
                usedCards[usedCardPlace] = randomForest;
                usedCardPlace++;
                if (usedCardPlace >= usedCards.Length)
                {
                    usedCardPlace = 0;
                }
            }
        }

        // Side effects keyed on the final index. Entry 100 with favorTwo starts the book
        // countdown. Entries 34, 35, 36 and 104 start rain with 10, 4, 4 and 1 forest routings to
        // run, and the remaining cases shake the camera.
        switch (CardNumberArray)
        {
            case 100:
                if (favorTwo == 1)
                {
                    bookReturn = 1;
                }
                break;
            case 34:
                rainCountdown = 10;
                rain.Play();
                break;
            case 35:
                rainCountdown = 4;
                rain.Play();
                break;
            case 36:
                rainCountdown = 4;
                rain.Play();
                break;
            case 37:
                camShaker.StartShake();
                break;
            case 52:
                camShaker.StartShake();
                break;
            case 104:
                rainCountdown = 1;
                rain.Play();
                break;
            case 135:
                camShaker.StartShake();
                break;
            case 136:
                camShaker.StartShake();
                break;
            case 140:
                camShaker.StartShake();
                break;
            case 141:
                camShaker.StartShake();
                break;
            case 142:
                camShaker.StartShake();
                break;
            case 149:
                camShaker.StartShake();
                break;
            case 150:
                camShaker.StartShake();
                break;
            case 151:
                camShaker.StartShake();
                break;
            case 152:
                camShaker.StartShake();
                break;
            case 153:
                camShaker.StartShake();
                break;
            case 154:
                camShaker.StartShake();
                break;
        }
    }


    /// <summary>
    /// Routes after a wilderness-event card or when the event trigger fires. NextIsMainEvent may
    /// first call for a story card, chosen by the first progress condition that holds. Otherwise
    /// EvForest card numbers 251 to 289 hand off to another array's routing method, which keys on
    /// the same cardNumber to pick an entry. Any other number leads to a random EvForest draw.
    /// </summary>
    void NextEvForestCard()
    {
        bool drawAgain = true;
        NextIsMainEvent();
        // Conditions are tried in order and the first that holds wins. nextIsMain is cleared on
        // every path, so the choice does not carry into the next call.
        if (nextIsMain)
        {
            if (SavedLocation0 == 2)
            {
                deactivateAllArrays();
                EvForestArray = true;
                CardNumberArray = 38;
                nextIsMain = false;
            }
            else if (SavedLocation1 == 1)
            {
                deactivateAllArrays();
                EvForestArray = true;
                CardNumberArray = 24;
                nextIsMain = false;
            }
            else if (InventoryNew.instance.map2)
            {
                deactivateAllArrays();
                EvForestArray = true;
                CardNumberArray = 23;
                nextIsMain = false;
            }
            else if (SavedLocation3 == 1 && InventoryNew.instance.map1)
            {
                deactivateAllArrays();
                EvForestArray = true;
                CardNumberArray = 26;
                nextIsMain = false;
            }
            else if (SavedLocation4 == 1)
            {
                deactivateAllArrays();
                EvForestArray = true;
                CardNumberArray = 37;
                nextIsMain = false;
            }
            else if (SavedLocation5 == 1 && favorTwo == 1)
            {
                deactivateAllArrays();
                ForestArray = true;
                CardNumberArray = 99;
                nextIsMain = false;
            }
            else
            {
                // When no condition holds, a random forest entry is shown instead.
                Debug.Log("Error in next is main");
                nextIsMain = false;
                randomForestCall();
            }
        }
        else
        {
            switch (cardNumber)
            {
                // Hand-offs. For example, card 251 sets the Event array, and NextEventCard,
                // matching 251, shows Event entry 115. Card 255 reaches NextCastleCard, whose case
                // 255 opens the castle at entry 0.
                case 251:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 252:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 253:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 254:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 255:
                    deactivateAllArrays();
                    CastleArray = true;
                    NextCastleCard();
                    break;
                case 256:
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                    break;
                // Most of 257 to 286 go to NextEventCard, whose matching case picks the first
                // Event entry by swipe side or at once.
                case 257:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 258:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 259:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 260:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 261:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 262:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 263:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 264:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 265:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 266:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 267:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 268:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 269:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 270:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 271:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 272:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 273:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                // Card 274 leads into the story only with SavedLocation7 set and the second map
                // held; NextMainCard then shows Main entry 38. Otherwise the forest routes it.
                case 274:
                    if (SavedLocation7 == 1 && InventoryNew.instance.map2)
                    {
                        deactivateAllArrays();
                        MainArray = true;
                        NextMainCard();
                    }
                    else
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        NextForestCard();
                    }
                    break;
                // Card 275 reaches Main entry 21 when SavedLocation1 is 1, and otherwise goes to
                // the forest.
                case 275:
                    if (SavedLocation1 == 1)
                    {
                        deactivateAllArrays();
                        MainArray = true;
                        NextMainCard();
                    }
                    else
                    {

                        deactivateAllArrays();
                        ForestArray = true;
                        NextForestCard();
                    }
                    break;
                case 276:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                // Card 277 takes the dungeon route only with SavedLocation3 set and the first map
                // held. NextDungeonCard then treats 277 as the entrance.
                case 277:
                    if (SavedLocation3 == 1 && InventoryNew.instance.map1)
                    {
                        deactivateAllArrays();
                        DungeonArray = true;
                        NextDungeonCard();
                    }
                    else
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        NextForestCard();
                    }
                    break;
                case 278:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 279:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 280:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 281:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 282:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 283:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 284:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 285:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                case 286:
                    deactivateAllArrays();
                    EventArray = true;
                    NextEventCard();
                    break;
                // Card 287 enters the town through NextTownCard's case 287.
                case 287:
                    deactivateAllArrays();
                    TownArray = true;
                    NextTownCard();
                    break;
                // Cards 288 and 289 lead to Main entries 30 and 17 when their markers are set, and
                // otherwise to the forest.
                case 288:
                    if (SavedLocation4 == 1)
                    {
                        deactivateAllArrays();
                        MainArray = true;
                        NextMainCard();
                    }
                    else
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        NextForestCard();
                    }
                    break;
                case 289:
                    if (SavedLocation0 == 2)
                    {
                        deactivateAllArrays();
                        MainArray = true;
                        NextMainCard();
                    }
                    else
                    {
                        deactivateAllArrays();
                        ForestArray = true;
                        NextForestCard();
                    }
                    break;
                // Random EvForest draw from 0 to 41 that rejects any value among the last seven
                // recorded. As with usedCards, the buffer starts as zeros, so index 0 is blocked
                // at first.
                default:
                    while (drawAgain)
                    {
                        drawAgain = false;
                        int randomEvForest = Random.Range(0, 42);
                        for (int i = 0; i < usedEvForest.Length; i++)
                        {
                            if (usedEvForest[i] == randomEvForest)
                            {
                                drawAgain = true;
                            }
                        }
                        // Example: with 19 recorded from a swapped 40, a fresh draw of 19 is
                        // rejected, but another draw of 40 is accepted and becomes 19 again.
                        if (!drawAgain)
                        {
                            // Draws of 39, 40 and 41 all become 19, so four of the 42 raw values
                            // lead to entry 19. The swapped value is not rechecked against the
                            // buffer.
                            if (randomEvForest > 38 && randomEvForest < 42)
                            {
                                randomEvForest = 19;
                            }
                            // Gated entries shift to a neighbour when their condition fails: 8 to
                            // 9 and 11 to 10 without PlayerItem5, 26 to 27 without map part 1, 23
                            // to 22 without map part 2, and 37 to 36 while SavedLocation4 is 0. No
                            // shift lands on another gated value, so the checks do not chain.
                            if (randomEvForest == 8 && GameManager.PlayerItem5 != 1)
                            {
                                randomEvForest = randomEvForest + 1;
                            }
                            if (randomEvForest == 11 && GameManager.PlayerItem5 != 1)
                            {
                                randomEvForest = randomEvForest - 1;
                            }
                            if (randomEvForest == 26 && InventoryNew.instance.mapPart1 == 0)
                            {
                                randomEvForest = randomEvForest + 1;
                            }
                            if (randomEvForest == 23 && InventoryNew.instance.mapPart2 == 0)
                            {
                                randomEvForest = randomEvForest - 1;
                            }
                            if (randomEvForest == 37 && SavedLocation4 == 0)
                            {
                                randomEvForest = randomEvForest - 1;
                            }


                            deactivateAllArrays();
                            EvForestArray = true;
                            CardNumberArray = randomEvForest;
                            // Records the final index after substitution. The write position wraps
                            // at the length of usedEvForest.
                            usedEvForest[usedEvForestPlace] = randomEvForest;
                            Debug.Log("used place: " + usedEvForestPlace + " good card: " + randomEvForest + " usedforest" + usedEvForest[usedEvForestPlace]);
                            // Wraps after slot 6, matching the seven-slot buffer.
                            usedEvForestPlace++;
                            if (usedEvForestPlace == usedEvForest.Length)
                            {
                                usedEvForestPlace = 0;
                            }

                        }
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Routes event cards. Cases 251 to 289 are entry points reached from NextEvForestCard and
    /// choose the first Event entry. Cases 451 and up follow an Event card to its next entry by
    /// swipe side. Many branches return to the forest through NextForestCard, as the default does
    /// for any unlisted number. Some branches also change coins, food, stats or story flags.
    /// </summary>
    void NextEventCard()
    {
        switch (cardNumber)
        {
            case 251:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 115;
                break;
            case 252:
                // Card 252 passes two track names to SoundManager.Stop and starts at Event entry
                // 0.
                FindObjectOfType<SoundManager>().Stop("Fight", "Main");
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 0;
                break;
            case 253:
                // Some entry cards lead on for one side only; the other side returns to the
                // forest, where NextForestCard's checks and draw run on the same cardNumber.
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 4;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 254:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 5;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 6;
                }
                break;
            // A right swipe on card 257 leads straight to Death entry 17, with no stat check.
            case 257:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 110;
                }
                else
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 17;
                }
                break;
            case 258:
                // A left swipe on card 258 shows forest entry 68.
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    CardNumberArray = 68;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 259:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 8;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 260:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 11;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 12;
                }
                break;
            case 261:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 14;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    CardNumberArray = 61;
                }
                break;
            case 262:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 15;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 263:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 23;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 264:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 28;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 265:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 29;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 30;
                }
                break;
            case 266:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 32;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 267:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 34;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 268:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 35;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 269:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 36;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 39;
                }
                break;
            // Fallen-map countdown. While SavedLocation5 or SavedLocation6 is 1, each visit lowers
            // tillFallenMap; from its start of 4, the third such visit reaches 1 and shows Main
            // entry 35. The value is not reset here, so later visits go below 1 and take the
            // vendor roll.
            case 270:
                if (SavedLocation5 == 1 || SavedLocation6 == 1)
                {
                    tillFallenMap--;
                }
                if (tillFallenMap == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 35;
                }
                else
                {
                    // Gives 1 to 3. A 3, one chance in three, gives the special outcome: a left
                    // swipe shows Event entry 42, calls restoreFallen and grants one coin, and a
                    // right swipe leads to Death entry 20. Otherwise a left swipe earns 1 or 2
                    // coins before the forest routing.
                    int randomVendor = Random.Range(1, 4);
                    if (randomVendor == 3)
                    {
                        if (swipe == 1)
                        {
                            deactivateAllArrays();
                            EventArray = true;
                            CardNumberArray = 42;
                            gameManager.restoreFallen();
                            InventoryNew.instance.getCoins(1);
                        }
                        else
                        {
                            deactivateAllArrays();
                            DeathArray = true;
                            CardNumberArray = 20;
                        }
                    }
                    else
                    {
                        int randCoins = Random.Range(1, 3);
                        if (swipe == 1)
                        {
                            InventoryNew.instance.getCoins(randCoins);
                        }
                        deactivateAllArrays();
                        ForestArray = true;
                        NextForestCard();
                    }
                }

                break;
            case 271:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 45;
                    InventoryNew.instance.getCoins(2);
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 272:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 49;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 273:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 276:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 278:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 71;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 279:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 73;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 78;
                }
                break;
            case 280:
                if (swipe == 1)
                {
                    rain.Play();
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 79;
                }
                else
                {
                    rain.Play();
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 80;
                }
                break;
            case 281:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 85;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 86;
                }
                break;
            case 282:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 91;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 283:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 94;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 284:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 97;
                break;
            case 285:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 99;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 100;
                }
                break;
            case 286:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 106;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 107;
                }
                break;
            case 451:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 1;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 452:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 3;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 2;
                }
                break;
            // Fight card. fight sets winFight, which is read right after. With fight(2) from a
            // right swipe both possible rolls win; with fight(1) the odds are even. A loss shows
            // Event entry 1.
            case 453:
                if (swipe == 1)
                {
                    fight(1);

                }
                else
                {
                    fight(2);
                }

                if (winFight)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 1;
                }
                break;
            // Defend card. Same pattern with defend; each side wins on one of its two rolls.
            case 454:
                if (swipe == 1)
                {
                    defend(1);
                }
                else
                {
                    defend(2);
                }
                if (winFight)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 1;
                }
                break;
            case 455:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 456:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 6;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 457:
                // Both sides return to the forest and earn two coins, and a right swipe also fills
                // the food bag.
                if (swipe == 2)
                {

                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                    InventoryNew.instance.foodBagFill();
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                InventoryNew.instance.getCoins(2);
                break;
            case 458:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 8;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 459:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 9;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 460:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 10;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 461:
                // Card 461 calls activateSpStagMeat on InventoryNew before returning to the
                // forest.
                InventoryNew.instance.activateSpStagMeat();
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 462:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 13;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 463:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 464:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 465:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 466:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 16;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 467:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 17;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 468:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 17;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 18;
                }
                break;
            case 469:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 19;
                break;
            case 470:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 20;
                break;
            case 471:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 22;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 21;
                }
                break;
            case 472:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 22;
                break;
            case 473:
                // Card 473 calls InventoryNew.activateStone before returning to the forest.
                InventoryNew.instance.activateStone();
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 474:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 24;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 25;
                }
                break;
            case 475:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 25;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 24;
                }
                break;
            case 476:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 26;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 27;
                }
                break;
            case 477:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 27;
                }
                break;
            case 478:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 479:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 480:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 31;
                }
                break;
            case 481:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 31;
                }
                break;
            case 482:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 483:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 33;
                }
                break;
            case 487:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 37;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 39;
                }
                break;
            case 488:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 38;
                }
                break;
            case 489:
                // A left swipe on card 489 leads to Death entry 10, and a right swipe to forest
                // entry 68.
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 10;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    CardNumberArray = 68;
                }
                break;
            case 490:
                // Starts the werewolf countdown in nextCard.
                wolfBite = 1;
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 491:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 41;
                break;
            case 492:
                deactivateAllArrays();
                DeathArray = true;
                CardNumberArray = 19;
                break;
            case 493:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 29;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 43;
                }
                break;
            case 494:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 44;
                break;
            case 495:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 496:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 46;
                InventoryNew.instance.getCoins(2);
                break;
            // A left swipe on card 497 spends four coins while routing to the forest. Card 499
            // spends four coins on either side.
            case 497:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                    InventoryNew.instance.useCoins(4);
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 47;
                }
                break;
            case 498:
                // Card 498 pays 2 coins on a left swipe and shows entry 48 on either side.
                if (swipe == 1)
                {
                    InventoryNew.instance.getCoins(2);
                }
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 48;
                break;
            case 499:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                InventoryNew.instance.useCoins(4);
                break;
            case 500:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 50;
                }
                break;
            case 501:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 55;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 51;
                }
                break;
            case 502:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 52;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 55;
                }
                break;
            case 503:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 53;
                break;
            case 504:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 54;
                break;
            case 505:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 58;
                break;
            case 506:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 56;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 51;
                }
                break;
            case 507:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 57;
                break;
            case 508:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 58;
                break;
            case 509:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 59;
                break;
            case 510:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                    // A right swipe here starts the guilt countdown.
                    offeringsEaten = 1;
                }
                break;
            case 512:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 62;
                break;
            case 513:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 63;
                break;
            case 514:
                // Card 514 hands to NextGroveCard, whose case 514 opens the grove at entry 6.
                deactivateAllArrays();
                GroveArray = true;
                NextGroveCard();
                break;
            case 515:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 65;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 66;
                }
                break;
            case 516:
                deactivateAllArrays();
                // Castle hand-offs after an Inn call clear vampireTalk first. Card number 516 is
                // above 402, so NextCastleCard's night visit can fire at once if the hour is still
                // in its window.
                gameManager.Inn();
                vampireTalk = false;
                CastleArray = true;
                NextCastleCard();
                break;
            case 517:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 67;
                }
                else
                {
                    gameManager.Inn();
                    vampireTalk = false;
                    deactivateAllArrays();
                    CastleArray = true;
                    NextCastleCard();
                }
                break;
            case 518:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 68;
                }
                else
                {
                    gameManager.Inn();
                    vampireTalk = false;
                    deactivateAllArrays();
                    CastleArray = true;
                    NextCastleCard();
                }
                break;
            case 519:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 69;
                break;
            case 520:
                // Makes the player a vampire. Time-of-day cards move to other hours and the castle
                // night visit stops.
                areVampire = 1;
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 70;
                break;
            case 521:
                deactivateAllArrays();
                CastleArray = true;
                NextCastleCard();
                break;
            case 522:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;

                    CardNumberArray = 72;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 523:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 524:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 75;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 74;
                }
                break;
            case 525:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 75;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 74;
                }
                break;
            case 526:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 74;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 76;
                }
                break;
            case 527:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 77;
                break;
            case 528:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 530:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 80;
                }
                else
                {
                    deactivateAllArrays();
                    // A right swipe on card 530 and a left swipe on card 532 lead straight to
                    // Death entries 16 and 8.
                    DeathArray = true;
                    CardNumberArray = 16;
                }
                break;
            case 531:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 81;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 79;
                }
                break;
            case 532:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 8;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 82;
                }
                break;
            case 533:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 83;
                // Stops rain directly, whatever rainCountdown holds.
                rain.Stop();
                break;
            case 534:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 536:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 86;
                }
                break;
            case 537:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 1;
                }
                else
                {
                    // A right swipe on card 537 grants 3 coins.
                    InventoryNew.instance.getCoins(3);
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 87;
                }
                break;
            case 538:
                if (swipe == 2)
                {
                    // Cards 538 and 544 fill the food bag twice on a right swipe and return to the
                    // forest on either side.
                    InventoryNew.instance.foodBagFill();
                    InventoryNew.instance.foodBagFill();
                }
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 542:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 92;
                break;
            case 543:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 93;
                break;
            case 544:
                if (swipe == 2)
                {
                    InventoryNew.instance.foodBagFill();
                    InventoryNew.instance.foodBagFill();
                }
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 545:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 95;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 546:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 96;
                break;
            case 548:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 98;
                }
                break;
            case 550:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 101;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 100;
                }
                break;
            case 551:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 103;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 99;
                }
                break;
            case 552:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 102;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 554:
                if (swipe == 2)
                {
                    // Donation tiers by coin count: 0 coins gives 1 karma, 1 coin spent gives 5, 2
                    // spent give 10, and 3 spent from 3 or more give 15. The tests rise in order,
                    // so a balance lowered by an earlier useCoins cannot match a later, higher
                    // test.
                    if (InventoryNew.instance.coinsAmount == 0)
                    {
                        stats.instance.setKarma(1);
                    }
                    if (InventoryNew.instance.coinsAmount == 1)
                    {
                        InventoryNew.instance.useCoins(1);
                        stats.instance.setKarma(5);
                    }
                    if (InventoryNew.instance.coinsAmount == 2)
                    {
                        InventoryNew.instance.useCoins(2);
                        stats.instance.setKarma(10);
                    }
                    if (InventoryNew.instance.coinsAmount >= 3)
                    {
                        InventoryNew.instance.useCoins(3);
                        stats.instance.setKarma(15);
                    }

                }
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 104;
                break;
            case 555:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 101;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 105;
                }
                break;
            case 557:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 107;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 558:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 108;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 109;
                }
                break;
            case 559:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 109;
                break;
            case 560:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 112;
                break;
            case 561:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 112;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 111;
                }
                break;
            case 562:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 112;
                break;
            case 563:
                // A left swipe on card 563 leads to Death entry 25.
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 25;
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 113;
                }
                break;
            case 564:
                deactivateAllArrays();
                EventArray = true;
                CardNumberArray = 114;
                break;
            case 565:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                rain.Play();
                // rain.Play and the count come after NextForestCard, so that routing's rain check
                // neither stops nor ticks this rain. It then lasts five more forest routings.
                rainCountdown = 5;
                break;
            // Any other number returns to the forest.
            default:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
        }
    }


    /// <summary>
    /// Routes castle cards. A night visit may interrupt first. Otherwise the entry points, 255 from
    /// the wilderness and 516 to 521 from events, open the castle, and castle cards 401 to 423 move
    /// between entries by swipe side. Unlisted numbers show a random castle entry from 2 to 9.
    /// </summary>
    void NextCastleCard()
    {
        // The night visit needs a card above 402, an hour of 22 or later or 4 or earlier,
        // vampireTalk clear and no vampirism. It shows Castle entry 21 once and returns early,
        // skipping the switch. Example: at hour 23 after card 405, entry 21 appears. vampireTalk
        // stays set until a card calls Inn.
        if (cardNumber > 402)
        {
            if (gameManager.curTime >= 22 || gameManager.curTime <= 4)
            {
                if (vampireTalk == false)
                {
                    if (areVampire != 1)
                    {
                        deactivateAllArrays();
                        CastleArray = true;
                        CardNumberArray = 21;
                        vampireTalk = true;
                        return;
                    }
                }
            }
        }
        switch (cardNumber)
        {
            // Arrival from EvForest card 255 opens at entry 0 and passes two track names to
            // SoundManager.Stop.
            case 255:
                deactivateAllArrays();
                CastleArray = true;
                CardNumberArray = 0;
                FindObjectOfType<SoundManager>().Stop("Castle", "Main");
                break;
            // Arrivals from Event cards 516 to 518 and 521 open at Castle entry 22 unless the
            // night visit fired.
            case 516:
                deactivateAllArrays();
                CastleArray = true;
                CardNumberArray = 22;
                break;
            case 517:
                deactivateAllArrays();
                CastleArray = true;
                CardNumberArray = 22;
                break;
            case 518:
                deactivateAllArrays();
                CastleArray = true;
                CardNumberArray = 22;
                break;
            case 521:
                deactivateAllArrays();
                CastleArray = true;
                CardNumberArray = 22;
                break;
            // A right swipe on card 401 leaves the castle for the forest and passes the track
            // names in the reverse order.
            case 401:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 1;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                    FindObjectOfType<SoundManager>().Stop("Main", "Castle");
                }

                break;
            case 402:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 2;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 403:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 6;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 3;
                }
                break;
            case 404:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 4;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 6;
                }
                break;
            case 405:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 5;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 6;
                }
                break;
            case 406:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 8;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 6;
                }
                break;
            case 407:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 7;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 18;
                }
                break;
            // Cards 408 and 415 move on regardless of side.
            case 408:
                deactivateAllArrays();
                CastleArray = true;
                CardNumberArray = 15;
                break;
            case 409:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 9;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 15;
                }
                break;
            case 410:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 18;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 10;
                }
                break;
            case 411:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 18;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 11;
                }
                break;
            case 412:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 18;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 12;
                }
                break;
            case 413:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 18;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 13;
                }
                break;
            case 414:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 18;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 14;
                }
                break;
            case 415:
                deactivateAllArrays();
                CastleArray = true;
                CardNumberArray = 8;
                break;
            case 416:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 16;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 17;
                }
                break;
            case 417:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 8;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 4;
                }
                break;
            case 418:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 9;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 22;
                }
                break;
            case 419:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 22;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 19;
                }
                break;
            case 420:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 20;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 22;
                }
                break;
            case 421:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 21;
                }
                else
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 22;
                }
                break;
            // A left swipe on card 422 calls Inn and re-arms the night visit. A right swipe leads
            // to Event entry 64.
            case 422:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 22;
                    vampireTalk = false;
                    gameManager.Inn();
                }
                else
                {
                    deactivateAllArrays();
                    EventArray = true;
                    CardNumberArray = 64;
                }
                break;
            case 423:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    CastleArray = true;
                    CardNumberArray = 2;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            default:
                deactivateAllArrays();
                CastleArray = true;
                // Random.Range(2, 10) gives entries 2 to 9.
                CardNumberArray = Random.Range(2, 10);
                break;
        }

    }

    /// <summary>
    /// Routes grove cards. Card 514 opens the grove, a few grove cards script one side, and
    /// everything else shows a random grove entry from 1 to 13.
    /// </summary>
    void NextGroveCard()
    {
        switch (cardNumber)
        {
            case 514:
                deactivateAllArrays();
                GroveArray = true;
                CardNumberArray = 6;
                FindObjectOfType<SoundManager>().Stop("Grove", "Main");
                break;
            // Unscripted sides fall back to a random grove entry from 1 to 13.
            case 764:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    GroveArray = true;
                    CardNumberArray = 14;
                }
                else
                {
                    deactivateAllArrays();
                    GroveArray = true;
                    CardNumberArray = Random.Range(1, 14);
                }
                break;
            // A left swipe on card 751 sets SavedLocation9 and swaps potions in the inventory; no
            // other routing in this method writes a marker.
            case 751:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    GroveArray = true;
                    CardNumberArray = 15;
                    SavedLocation9 = 1;
                    InventoryNew.instance.deactivatePotionOfDeath();
                    InventoryNew.instance.activatePotionOfLife();
                }
                else
                {
                    deactivateAllArrays();
                    GroveArray = true;
                    CardNumberArray = Random.Range(1, 14);
                }
                break;
            case 766:
                if (swipe == 2)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 64;
                }
                else
                {
                    deactivateAllArrays();
                    GroveArray = true;
                    CardNumberArray = Random.Range(1, 14);
                }
                break;
            // A left swipe on card 754 leads to Death entry 24.
            case 754:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 24;
                }
                else
                {
                    deactivateAllArrays();
                    GroveArray = true;
                    CardNumberArray = Random.Range(1, 14);
                }
                break;
            default:
                deactivateAllArrays();
                GroveArray = true;
                CardNumberArray = Random.Range(1, 14);
                break;
        }
    }

    /// <summary>
    /// Routes dungeon cards. Card 277 is the entrance. Numbered cards check health, and for 807
    /// energy too, to choose between a death card and another random dungeon entry, and card 812
    /// counts dead ends. Random entries come from Random.Range(1, 19) - 1, which gives 0 to 17.
    /// </summary>
    void NextDungeonCard()
    {
        switch (cardNumber)
        {
            case 277:
                // Entering sets inDungeon, which suppresses time cards until Main card 1060. The
                // first entry is 20 when the inventory's otherItem object is inactive and 22 when
                // it is active.
                if (swipe == 1)
                {
                    inDungeon = 1;
                    deactivateAllArrays();
                    DungeonArray = true;
                    if (InventoryNew.instance.otherItem.activeSelf == false)
                    {
                        CardNumberArray = 20;
                    }
                    else
                    {
                        CardNumberArray = 22;
                    }
                    FindObjectOfType<SoundManager>().Stop("Dungeon", "Main");
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 809:
                // Each of these checks tests curPerHealth at or below 0 and picks a death entry
                // for that card, or else continues at a random dungeon entry.
                if (stats.instance.curPerHealth <= 0)
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 31;
                }
                else
                {
                    deactivateAllArrays();
                    DungeonArray = true;
                    CardNumberArray = Random.Range(1, 19) - 1;
                }
                break;
            case 810:
                if (stats.instance.curPerHealth <= 0)
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 32;
                }
                else
                {
                    deactivateAllArrays();
                    DungeonArray = true;
                    CardNumberArray = Random.Range(1, 19) - 1;
                }
                break;
            case 811:
                if (stats.instance.curPerHealth <= 0)
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 33;
                }
                else
                {
                    deactivateAllArrays();
                    DungeonArray = true;
                    CardNumberArray = Random.Range(1, 19) - 1;
                }
                break;
            case 817:
                if (stats.instance.curPerHealth <= 0)
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 25;
                }
                else
                {
                    deactivateAllArrays();
                    DungeonArray = true;
                    CardNumberArray = Random.Range(1, 19) - 1;
                }
                break;
            // Card 807 also fails on energy. On success it plays battle result 1, grants a coin
            // and continues. The SoundManager call runs on both outcomes.
            case 807:
                if (stats.instance.curPerHealth <= 0 || stats.instance.curPerEnergy <= 0)
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 34;
                }
                else
                {
                    BattleAnimations.instance.battleResults(1);
                    InventoryNew.instance.getCoins(1);
                    deactivateAllArrays();
                    DungeonArray = true;
                    CardNumberArray = Random.Range(1, 19) - 1;
                }
                FindObjectOfType<SoundManager>().Stop("Dungeon", "Fight");
                break;
            case 818:
                if (stats.instance.curPerHealth <= 0)
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 34;
                }
                else
                {
                    deactivateAllArrays();
                    DungeonArray = true;
                    CardNumberArray = Random.Range(1, 19) - 1;
                }
                break;
            case 819:
                if (stats.instance.curPerHealth <= 0)
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 34;
                }
                else
                {
                    deactivateAllArrays();
                    DungeonArray = true;
                    CardNumberArray = Random.Range(1, 19) - 1;
                }
                break;
            case 812:
                // Only the third dead end, and only without otherItem active, gives entry 19. The
                // count keeps rising afterwards, and Start resets it.
                numOfDeadEnds++;
                if (numOfDeadEnds == 3 && InventoryNew.instance.otherItem.activeSelf == false)
                {
                    deactivateAllArrays();
                    DungeonArray = true;
                    CardNumberArray = 19;
                }
                else
                {
                    deactivateAllArrays();
                    DungeonArray = true;
                    CardNumberArray = Random.Range(1, 19) - 1;
                }
                break;
            // Card 820 hands to NextMainCard, whose case 820 resets the flags and shows Main entry
            // 47.
            case 820:
                deactivateAllArrays();
                DungeonArray = true;
                NextMainCard();
                break;
            case 822:
                if (swipe == 1)
                {
                    // A roll of 6, which is entry 5, also passes fight track names to
                    // SoundManager.Stop. The same rule applies in the default below.
                    int rand = Random.Range(1, 19);
                    if (rand == 6)
                    {
                        FindObjectOfType<SoundManager>().Stop("Fight", "Dungeon");
                    }
                    deactivateAllArrays();
                    DungeonArray = true;
                    CardNumberArray = rand - 1;
                }
                else
                {
                    // A right swipe on card 822 leaves for Main entry 57, the same card the
                    // dungeon-exit countdown shows.
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 57;
                }
                break;
            default:
                int rand2 = Random.Range(1, 19);
                if (rand2 == 6)
                {
                    FindObjectOfType<SoundManager>().Stop("Fight", "Dungeon");
                }
                deactivateAllArrays();
                DungeonArray = true;
                CardNumberArray = rand2 - 1;
                break;

        }
    }

    /// <summary>
    /// Every time card returns to the forest. A left swipe on card 851 and a right swipe on card
    /// 852 first call gameManager.Inn.
    /// </summary>
    void NextTimeCard()
    {
        switch (cardNumber)
        {
            case 851:
                if (swipe == 1)
                {
                    gameManager.Inn();
                }
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 852:
                if (swipe == 2)
                {
                    gameManager.Inn();
                }
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 853:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 854:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 855:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            default:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
        }
        
    }

    /// <summary>
    /// Routes town cards. Card 287 is the entrance, and cards from 875 on move between town
    /// entries. The paid services check coinsAmount first and show a refusal entry when the player
    /// is short. Unlisted numbers return to the forest.
    /// </summary>
    void NextTownCard()
    {
        switch (cardNumber)
        {
            
            // A left swipe on card 287 enters the town at entry 0 with its track change, and a
            // right swipe returns to the forest.
            case 287:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    TownArray = true;
                    CardNumberArray = 0;
                    FindObjectOfType<SoundManager>().Stop("Town", "Main");
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 875:
                deactivateAllArrays();
                TownArray = true;
                CardNumberArray = 1;
                break;
            case 876:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    TownArray = true;
                    CardNumberArray = 2;
                }
                else
                {
                    deactivateAllArrays();
                    TownArray = true;
                    CardNumberArray = 3;
                }
                break;
            case 877:
                if (swipe == 1)
                {
                    // The inn costs 2 coins. With fewer, entry 9 is shown and nothing is spent.
                    if (InventoryNew.instance.coinsAmount < 2)
                    {
                        deactivateAllArrays();
                        TownArray = true;
                        CardNumberArray = 9;
                    }
                    else
                    {
                        InventoryNew.instance.useCoins(2);
                        gameManager.Inn();
                        deactivateAllArrays();
                        TownArray = true;
                        CardNumberArray = 3;
                    }
                    
                }
                else
                {
                    deactivateAllArrays();
                    TownArray = true;
                    CardNumberArray = 3;
                }
                break;
            case 878:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    TownArray = true;
                    CardNumberArray = 4;
                }
                else
                {
                    deactivateAllArrays();
                    TownArray = true;
                    CardNumberArray = 5;
                }
                break;
            case 879:
                if (swipe == 1)
                {
                    // Water costs 1 coin and calls waterFill twice. With no coins, entry 10 is
                    // shown.
                    if (InventoryNew.instance.coinsAmount < 1)
                    {
                        deactivateAllArrays();
                        TownArray = true;
                        CardNumberArray = 10;
                    }
                    else
                    {
                        InventoryNew.instance.useCoins(1);
                        InventoryNew.instance.waterFill();
                        InventoryNew.instance.waterFill();
                        deactivateAllArrays();
                        TownArray = true;
                        CardNumberArray = 5;
                    }

                }
                else
                {
                    deactivateAllArrays();
                    TownArray = true;
                    CardNumberArray = 5;
                }
                break;
            case 880:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    TownArray = true;
                    CardNumberArray = 6;
                }
                else
                {
                    deactivateAllArrays();
                    TownArray = true;
                    CardNumberArray = 7;
                }
                break;
            case 881:
                if (swipe == 1)
                {
                    // Healing costs 5 coins and assigns curHealth 50 and curPerHealth 0.5
                    // directly, instead of applying a delta. With fewer coins, entry 8 is shown.
                    if (InventoryNew.instance.coinsAmount < 5)
                    {
                        deactivateAllArrays();
                        TownArray = true;
                        CardNumberArray = 8;
                    }
                    else
                    {
                        InventoryNew.instance.useCoins(5);
                        stats.instance.curHealth = 50;
                        stats.instance.curPerHealth = 0.5f;
                        deactivateAllArrays();
                        TownArray = true;
                        CardNumberArray = 7;
                    }

                }
                else
                {
                    deactivateAllArrays();
                    TownArray = true;
                    CardNumberArray = 7;
                }
                break;
            case 882:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    TownArray = true;
                    CardNumberArray = 1;
                }
                else
                {
                    // A right swipe on card 882 leaves town and passes the track names in the
                    // reverse order.
                    FindObjectOfType<SoundManager>().Stop("Main", "Town");
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 883:
                deactivateAllArrays();
                TownArray = true;
                CardNumberArray = 7;
                break;
            case 884:
                deactivateAllArrays();
                TownArray = true;
                CardNumberArray = 3;
                break;
            case 885:
                deactivateAllArrays();
                TownArray = true;
                CardNumberArray = 5;
                break;
            default:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;

        }

    }

    /// <summary>
    /// Chooses the death card after a swipe pushed a stat out of range, or ends the run when none
    /// is. The stat tests run in a fixed order and the first match wins: karma, energy, health,
    /// wildlife, each tested low then high, with card-specific variants for health and wildlife.
    /// When every stat is in range, it calls gameManager.death and statsDeath and restarts at Main
    /// entry 0 or a forest card.
    /// </summary>
    void NextDeathCard()
    {
        // The sound plays on every call, including the in-range restart and the second call that
        // deathCheck can make.
        deathSound.Play();
        switch (cardNumber)
        {
            case 106:
                deactivateAllArrays();
                DeathArray = true;
                CardNumberArray = 3;
                break;
            case 76:
                deactivateAllArrays();
                DeathArray = true;
                CardNumberArray = 23;
                break;
            case 97:
                deactivateAllArrays();
                DeathArray = true;
                CardNumberArray = 28;
                break;
            default:
                break;

        }
        // Example: karma at 0 and health at 0 together show Death entry 1, since karma is tested
        // first.
        if (stats.instance.curKarma <= 0)
        {
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 1;
        }
        else if (stats.instance.curKarma >= 100)
        {
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 0;
        }
        else if (stats.instance.curEnergy <= 0)
        {
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 4;
        }
        else if (stats.instance.curEnergy >= 100)
        {
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 6;
        }
        else if (stats.instance.curHealth <= 0 && cardNumber == 453)
        {
            // Health deaths after fight card 453 and defend card 454 share entry 11. Cards 50 and
            // 53 have their own entries, and any other health death shows entry 12.
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 11;
        }
        else if (stats.instance.curHealth <= 0 && cardNumber == 454)
        {
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 11;
        }
        else if (stats.instance.curHealth <= 0 && cardNumber == 50)
        {
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 13;
        }
        else if (stats.instance.curHealth <= 0 && cardNumber == 53)
        {
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 18;
        }
        else if (stats.instance.curHealth <= 0)
        {
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 12;
        }
        else if (stats.instance.curHealth >= 100)
        {
            // Health at 100 or above also calls gameManager.death and statsDeath here before Death
            // entry 9 is shown.
            gameManager.death();
            stats.instance.statsDeath();
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 9;
        }
        else if (stats.instance.curWildlife <= 0 && cardNumber == 66)
        {
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 14;
        }
        else if (stats.instance.curWildlife <= 0 && cardNumber == 62)
        {
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 21;
        }
        else if (stats.instance.curWildlife <= 0 && (cardNumber == 67 || cardNumber == 68 || cardNumber == 69))
        {
            // With SavedLocation2 set, a wildlife death on cards 67 to 69 is survived:
            // setWildlife(20) runs, the Main flag is set and cardNumber becomes 911. Back in the
            // swipe handler DeathArray is false, so nextCard runs, and unless a countdown branch
            // comes first its 911 check shows Main entry 28.
            if (SavedLocation2 == 1)
            {
                stats.instance.setWildlife(20);
                deactivateAllArrays();
                MainArray = true;
                cardNumber = 911;
            }
            else
            {
                deactivateAllArrays();
                DeathArray = true;
                CardNumberArray = 10;
            }
        }
        else if (stats.instance.curWildlife <= 0)
        {
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 5;
        }
        else if (stats.instance.curWildlife >= 100)
        {
            deactivateAllArrays();
            DeathArray = true;
            CardNumberArray = 3;
        }
        else
        {
            // No stat is out of range. The run ends, rain stops, and play restarts on the Main
            // array at entry 0 when SavedLocation0 is 1, or else on a forest card.
            gameManager.death();
            stats.instance.statsDeath();
            deactivateAllArrays();
            rain.Stop();
            if (SavedLocation0 == 1)
            {
                MainArray = true;
                CardNumberArray = 0;
            }
            else
            {
                ForestArray = true;
                NextForestCard();
            }

        }
    }

    /// <summary>
    /// Routes story cards. Most Main cards lead to a fixed next Main entry, some by swipe side.
    /// Milestone cards move the story forward by setting the next SavedLocation marker and clearing
    /// the previous one, grant or remove items, or start a timed pair that nextCard finishes later.
    /// Entry points from other arrays, such as 274, 275, 288, 289 and 820, open the matching story
    /// step, and unlisted numbers return to the forest.
    /// </summary>
    void NextMainCard()
    {
        switch(cardNumber)
        {
            
            // Cards 1001 and 1002 jump to entries 72 and 73, and cards 1073 and 1074 lead back to
            // entries 1 and 2.
            case 1001:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 72;
                break;
            case 1073:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 1;
                break;
            case 1002:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 73;
                break;
            case 1074:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 2;
                break;
            case 1003:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 3;
                break;
            case 1004:
                // Two-sided cards pick different next entries. For card 1004, left shows entry 4
                // and right shows entry 5.
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 4;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 5;
                }
                break;
            case 1005:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 5;
                break;
            case 1006:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 6;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 2;
                }
                break;
            case 1007:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 7;
                break;
            case 1008:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 8;
                break;
            case 1009:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 9;
                break;
            case 1010:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 12;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 10;
                }
                break;
            case 1011:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 12;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 11;
                }
                break;
            case 1012:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 12;
                break;
            case 1013:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 14;
                    // Both sides of card 1013 hide the PoisonGlow object and the poison object.
                    PoisonGlow.instance.gameObject.SetActive(false);
                    poison.SetActive(false);
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 13;
                    PoisonGlow.instance.gameObject.SetActive(false);
                    poison.SetActive(false);
                }
                break;
            case 1014:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 15;
                break;
            case 1015:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 15;
                if(swipe == 1)
                {
                    // A left swipe on card 1015 spends three coins.
                    InventoryNew.instance.useCoins(3);
                }
                break;
            case 1016:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 16;
                break;
            case 1017:
                // Sets the marker to 2, not 1. NextIsMainEvent and NextEvForestCard test for the
                // value 2.
                SavedLocation0 = 2;
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
            case 289:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 17;
                break;
            case 1018:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 18;
                break;
            case 1019:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 19;
                break;
            case 1020:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 20;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                    // The markers are set after NextForestCard, so that routing still sees the old
                    // values.
                    SavedLocation1 = 1;
                    SavedLocation0 = 0;
                }
                break;
            case 1021:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                SavedLocation1 = 1;
                SavedLocation0 = 0;
                break;
            case 1022:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 22;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 1023:
                FindObjectOfType<SoundManager>().Stop("Witch", "Main");
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 23;
                break;
            case 1024:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 24;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 25;
                }
                break;
            case 1025:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 26;
                break;
            case 1026:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 26;
                break;
            case 1027:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 27;
                }
                else
                {
                    deactivateAllArrays();
                    DeathArray = true;
                    CardNumberArray = 26;
                }
                break;
            case 1028:
                FindObjectOfType<SoundManager>().Stop("Main", "Witch");
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                SavedLocation2 = 1;
                SavedLocation1 = 0;
                break;
            case 911:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 28;
                caughtBunny = 1;
                break;
            case 1029:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 29;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                    // A right swipe on card 1029 starts the bunny countdown.
                    caughtBunny = 1;
                }
                break;
            case 1030:
                // Card 1030 ends the bunny countdown, grants the first map and moves the story
                // from SavedLocation2 to SavedLocation3.
                caughtBunny = 0;
                tillBunnyEscapes = 10;
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                InventoryNew.instance.activateMap1();
                SavedLocation3 = 1;
                SavedLocation2 = 0;
                break;
            case 820:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 47;
                break;
            // Cards 1048 and 1047 lead to entries 46 and 48.
            case 1048:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 46;
                break;
            case 1047:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 48;
                break;
            case 1049:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 49;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 74;
                }
                break;
            case 1075:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 49;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 50;
                }
                break;
            case 1050:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 52;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 50;
                }
                break;
            case 1051:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 52;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 51;
                }
                break;
            case 1052:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 52;
                break;
            case 1053:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 53;
                break;
            case 1054:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 54;
                break;
            case 1055:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 55;
                break;
            case 1056:
                // Card 1056 replaces the lost book with the first spell, and card 1068 later
                // replaces that spell with the second.
                InventoryNew.instance.deactivateLostBook();
                InventoryNew.instance.activateSpellOne();
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 56;
                break;
            case 1057:
                // Starts the dungeon-exit countdown. Dungeon cards keep routing for five more
                // cards, and then nextCard shows Main entry 57.
                leavingDungeon = 1;
                deactivateAllArrays();
                DungeonArray = true;
                CardNumberArray = Random.Range(1, 19) - 1;
                break;
            case 288:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 30;
                }
                else
                {
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 1058:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 58;
                break;
            case 1059:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 59;
                break;
            case 1060:
                // Leaving the dungeon clears inDungeon, so time-of-day cards return, and moves the
                // story from SavedLocation3 to SavedLocation4.
                inDungeon = 0;
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 30;
                SavedLocation4 = 1;
                SavedLocation3 = 0;
                break;
            case 1031:
                if (swipe == 1)
                {
                    // Both sides of card 1031 start the ruins countdown.
                    haveRuins = 1;
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 31;
                }
                else
                {
                    haveRuins = 1;
                    deactivateAllArrays();
                    ForestArray = true;
                    NextForestCard();
                }
                break;
            case 1032:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 32;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 33;
                }
                break;
            case 1033:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 33;
                break;
            case 1034:
                // Card 1034 sets favorTwo and moves the story to SavedLocation5. Card 1038 clears
                // favorTwo and moves it on to SavedLocation6.
                favorTwo = 1;
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                SavedLocation5 = 1;
                SavedLocation4 = 0;
                break;
            case 1035:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 36;
                break;
            case 1037:
                // Grants the potion through InventoryNew. Grove card 751 later swaps it for
                // another.
                InventoryNew.instance.activatePotionOfDeath();
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 37;
                break;
            case 1038:
                favorTwo = 0;
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                SavedLocation6 = 1;
                SavedLocation5 = 0;
                break;
            // Entry points 275, 274, 288 and 289 from NextEvForestCard open story entries 21, 38,
            // 30 and 17.
            case 275:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 21;
                break;
            case 274:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 38;
                break;
            case 1065:
                 deactivateAllArrays();
                 MainArray = true;
                 CardNumberArray = 65;
                 break;
            case 1066:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 66;
                break;
            case 1067:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 67;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 70;
                }
                break;
            case 1068:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 68;
                InventoryNew.instance.deactivateSpellOne();
                InventoryNew.instance.activateSpellTwo();
                break;
            case 1069:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 69;
                break;
            // Card 1070 opens the grove at a random entry from 1 to 13.
            case 1070:
                deactivateAllArrays();
                GroveArray = true;
                CardNumberArray = Random.Range(1, 14);
                break;
            case 1071:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 66;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 77;
                }
                // Both sides of card 1071 move the story from SavedLocation6 to SavedLocation10.
                SavedLocation10 = 1;
                SavedLocation6 = 0;
                break;
            case 1039:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 39;
                break;
            case 1040:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 40;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 41;
                }
                break;
            case 1041:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 41;
                break;
            case 1042:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 42;
                break;
            case 1043:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 43;
                break;
            case 1044:
                // A left swipe on card 1044 or 1046 opens the grove at a random entry and sets
                // secretOpen.
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    GroveArray = true;
                    CardNumberArray = Random.Range(1, 14);
                    secretOpen = 1;
                    
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 44;
                }
                break;

            case 1045:
                // Card 1045 removes the potion of life before showing entry 45.
                InventoryNew.instance.deactivatePotionOfLife();
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 45;
                break;

            case 1046:
                if (swipe == 1)
                {
                    deactivateAllArrays();
                    GroveArray = true;
                    CardNumberArray = Random.Range(1, 14);
                    secretOpen = 1;
                }
                else
                {
                    deactivateAllArrays();
                    MainArray = true;
                    CardNumberArray = 60;
                }
                break;
            case 1061:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 61;
                break;
            case 1062:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 62;
                break;
            case 1063:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 63;
                break;
            case 1064:
                deactivateAllArrays();
                MainArray = true;
                CardNumberArray = 71;
                break;
            case 1072:
                // Calls ResetGame, then sets SavedLocation11 and clears markers 7 to 10.
                gameManager.ResetGame();
                SavedLocation11 = 1;
                SavedLocation8 = 0;
                SavedLocation7 = 0;
                SavedLocation9 = 0;
                SavedLocation10 = 0;
                break;
            case 1036:
                // Card 1036 grants the second map and moves the story from SavedLocation6 to
                // SavedLocation7. Together with that map, this lets EvForest card 274 reach the
                // story.
                InventoryNew.instance.activateMap2();
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                SavedLocation7 = 1;
                SavedLocation6 = 0;
                break;
            default:
                deactivateAllArrays();
                ForestArray = true;
                NextForestCard();
                break;
        }

    }

    void pickRandomEventTime()
    {
        // Random.Range(3, 6) yields 3, 4 or 5 forest draws before the next wilderness event.
        tillForestEvent = Random.Range(3, 6);
    }

    /// <summary>
    /// Resolves one sword swing. Random.Range(0, 2) gives 0 or 1. A win plays battle result 1,
    /// costs 5 energy, changes the music and grants a coin. A loss costs 10 health and plays result
    /// 2. winFight is cleared first so a win from an earlier fight cannot carry over.
    /// </summary>
    public void fight(int swordSwing)
    {
        int fightChance = Random.Range(0, 2);
        winFight = false;
        // Swing 2 wins on roll 0 and on roll 1.
        if (swordSwing == 2)
        {
            if (fightChance == 0)
            {
                BattleAnimations.instance.battleResults(1);
                stats.instance.setEnergy(-5f);
                winFight = true;
                FindObjectOfType<SoundManager>().Stop("Main", "Fight");
                InventoryNew.instance.getCoins(1);
            }
            if (fightChance == 1)
            {
                BattleAnimations.instance.battleResults(1);
                stats.instance.setEnergy(-5f);
                winFight = true;
                FindObjectOfType<SoundManager>().Stop("Main", "Fight");
                InventoryNew.instance.getCoins(1);
            }
            if (fightChance == 2)
            {
               
                stats.instance.setHealth(-10f);
                BattleAnimations.instance.battleResults(2);
            }

        }
        // Swing 1 wins on roll 0 and loses on roll 1.
        if (swordSwing == 1)
        {
            if (fightChance == 0)
            {
                BattleAnimations.instance.battleResults(1);
                stats.instance.setEnergy(-5f);
                winFight = true;
                FindObjectOfType<SoundManager>().Stop("Main", "Fight");
                InventoryNew.instance.getCoins(1);
            }
            if (fightChance == 1)
            {
             
                stats.instance.setHealth(-10f);
                BattleAnimations.instance.battleResults(2);
            }
            if (fightChance == 2)
            {
                BattleAnimations.instance.battleResults(1);
                stats.instance.setEnergy(-5f);
                winFight = true;
                FindObjectOfType<SoundManager>().Stop("Main", "Fight");
                InventoryNew.instance.getCoins(1);
            }
        }
    }

    /// <summary>
    /// Resolves one block with the same 0-or-1 roll. winFight is cleared first, as in fight.
    /// </summary>
    public void defend(int defendChoice)
    {
        int defendChance = Random.Range(0, 2);
        winFight = false;
        // Choice 2: roll 0 costs 5 energy and 5 health and plays results 2 and 4; roll 1 wins for
        // 10 energy and a coin.
        if (defendChoice == 2)
        {
            if (defendChance == 0)
            {
                BattleAnimations.instance.battleResults(2);
                BattleAnimations.instance.battleResults(4);
                stats.instance.setEnergy(-5f);
                stats.instance.setHealth(-5f);
            }
            if (defendChance == 1)
            {
                BattleAnimations.instance.battleResults(1);
                BattleAnimations.instance.battleResults(3);
                stats.instance.setEnergy(-10f);
                winFight = true;
                FindObjectOfType<SoundManager>().Stop("Main", "Fight");
                InventoryNew.instance.getCoins(1);
            }
            if (defendChance == 2)
            {
                BattleAnimations.instance.battleResults(1);
                BattleAnimations.instance.battleResults(3);
                stats.instance.setEnergy(-10f);
                winFight = true;
                FindObjectOfType<SoundManager>().Stop("Main", "Fight");
                InventoryNew.instance.getCoins(1);
            }
        }
        // Choice 1: roll 0 wins for 10 energy and a coin; roll 1 costs 10 energy without a win.
        if (defendChoice == 1)
        {
            if (defendChance == 0)
            {
                BattleAnimations.instance.battleResults(1);
                BattleAnimations.instance.battleResults(3);
                stats.instance.setEnergy(-10f);
                winFight = true;
                FindObjectOfType<SoundManager>().Stop("Main", "Fight");
                InventoryNew.instance.getCoins(1);
            }
            if (defendChance == 1)
            {
                
                stats.instance.setEnergy(-10f);
                BattleAnimations.instance.battleResults(3);
            }
            if (defendChance == 2)
            {
                
                stats.instance.setEnergy(-10f);
                BattleAnimations.instance.battleResults(3);
            }

        }
    }

    /// <summary>
    /// Clears all ten flags. Routing steps call it before setting the one flag they want, which
    /// keeps Update reading a single array.
    /// </summary>
    public void deactivateAllArrays()
    {
        ForestArray = false;
        EvForestArray = false;
        EventArray = false;
        CastleArray = false;
        GroveArray = false;
        DungeonArray = false;
        TimeArray = false;
        TownArray = false;
        DeathArray = false;
        MainArray = false;

    }

    /// <summary>
    /// Sends the swipe to NextDeathCard when any stat is at or below 0 or at or above 100. It sets
    /// the Death flag first, so the swipe handler then skips nextCard. When one stat is low and
    /// another high, both blocks run and NextDeathCard is called twice; the second call's choice is
    /// the one shown.
    /// </summary>
    void deathCheck()
    {
        if (stats.instance.curEnergy <= 0 || stats.instance.curKarma <= 0 || stats.instance.curHealth <= 0 || stats.instance.curWildlife <= 0)
        {
            deactivateAllArrays();
            DeathArray = true;
            NextDeathCard();
        }
        if (stats.instance.curEnergy >= 100 || stats.instance.curKarma >= 100 || stats.instance.curHealth >= 100 || stats.instance.curWildlife >= 100)
        {
            deactivateAllArrays();
            DeathArray = true;
            NextDeathCard();
        }
    }

    /// <summary>
    /// Records the active array as a code from 0 to 9, in the same order as arrayTest. With one
    /// flag set, exactly one test matches. If no flag is set, the previous code stays.
    /// </summary>
    void saveLastCard()
    {
        if (ForestArray)
        {
            arrayBeforeTime = 0;
        }
        if (EvForestArray)
        {
            arrayBeforeTime = 1;
        }
        if (EventArray)
        {
            arrayBeforeTime = 2;
        }
        if (CastleArray)
        {
            arrayBeforeTime = 3;
        }
        if (GroveArray)
        {
            arrayBeforeTime = 4;
        }
        if (DungeonArray)
        {
            arrayBeforeTime = 5;
        }
        if (TimeArray)
        {
            arrayBeforeTime = 6;
        }
        if (TownArray)
        {
            arrayBeforeTime = 7;
        }
        if (DeathArray)
        {
            arrayBeforeTime = 8;
        }
        if (MainArray)
        {
            arrayBeforeTime = 9;
        }
    }

    /// <summary>
    /// Sets the flag for the recorded code. It does not clear the other flags, so any flag already
    /// set stays set alongside it.
    /// </summary>
    void arrayAfterTime()
    {
        if(arrayBeforeTime == 0)
        {
            ForestArray = true;
        }
        if (arrayBeforeTime == 1)
        {
            EvForestArray = true;
        }
        if (arrayBeforeTime == 2)
        {
            EventArray = true;
        }
        if (arrayBeforeTime == 3)
        {
            CastleArray = true;
        }
        if (arrayBeforeTime == 4)
        {
           GroveArray = true;
        }
        if (arrayBeforeTime == 5)
        {
            DungeonArray = true;
        }
        if (arrayBeforeTime == 6)
        {
            TimeArray = true;
        }
        if (arrayBeforeTime == 7)
        {
            TownArray = true;
        }
        if (arrayBeforeTime == 8)
        {
            DeathArray = true;
        }
        if (arrayBeforeTime == 9)
        {
            MainArray = true;
        }
    }

    public void CamShake()
    {
        // Fires the Shake trigger on camAnim.
        camAnim.SetTrigger("Shake");
        Debug.Log("shaking");
        
    }

    /// <summary>
    /// Copies the progress markers and story flags back from GameManager statics, the reverse of
    /// the copy at the top of nextCard. Of the countdowns, only tillFallenMap is saved; the others
    /// are not.
    /// </summary>
    void loadSaveLocations()
    {
        SavedLocation0 = GameManager.saveLocation0;
        SavedLocation1 = GameManager.saveLocation1;
        SavedLocation2 = GameManager.saveLocation2;
        SavedLocation3 = GameManager.saveLocation3;
        SavedLocation4 = GameManager.saveLocation4;
        SavedLocation5 = GameManager.saveLocation5;
        SavedLocation6 = GameManager.saveLocation6;
        SavedLocation7 = GameManager.saveLocation7;
        SavedLocation8 = GameManager.saveLocation8;
        SavedLocation9 = GameManager.saveLocation9;
        SavedLocation10 = GameManager.saveLocation10;
        SavedLocation11 = GameManager.saveLocation11;
        tillFallenMap = GameManager.TillFallenMap;
        wolfBite = GameManager.PlayerWolfBite;
        offeringsEaten = GameManager.PlayerOfferingsEaten;
        areVampire = GameManager.PlayerAreVampire;
        hasStone = GameManager.PlayerHasStone;
        favorTwo = GameManager.PlayerFavorTwo;
        secretOpen = GameManager.PlayerSecretOpen;
        caughtBunny = GameManager.PlayerCaughtBunny;
        inDungeon = GameManager.PlayerInDungeon;
        leavingDungeon = GameManager.PlayerLeavingDungeon;
        haveRuins = GameManager.PlayerHaveRuins;
        bookReturn = GameManager.PlayerBookReturn;
    }

    /// <summary>
    /// Switches to the forest and draws a random entry. It skips the rain tick and the time checks
    /// of NextForestCard.
    /// </summary>
    void randomForestCall()
    {
        deactivateAllArrays();
        ForestArray = true;
        nextRandomForest();
    }

    /// <summary>
    /// Returns whether the swiped forest card has a scripted follow-up in NextForestCard. It resets
    /// Onward first and sets it for each listed card number. Unlisted numbers return false and fall
    /// through to the time checks and a random draw.
    /// </summary>
    bool forestAndOnward()
    {
        Onward = false;
        int oneInThree = Random.Range(1, 3);
        switch (cardNumber)
        {
            
            case 2:
                Onward = true;
                break;
            case 3:
                Onward = true;
                break;
            case 5:
                Onward = true;
                break;
            case 6:
                Onward = true;
                break;
            case 21:
                Onward = true;
                break;
            case 24:
                Onward = true;
                break;
            case 32:
                Onward = true;
                break;
            case 38:
                Onward = true;
                break;
            case 46:
                Onward = true;
                break;
            case 48:
                Onward = true;
                break;
            case 54:
                Onward = true;
                break;
            case 55:
                Onward = true;
                break;
            case 70:
                Onward = true;
                break;
            case 73:
                Onward = true;
                break;
            case 75:
                Onward = true;
                break;
            case 80:
                Onward = true;
                break;
            case 87:
                Onward = true;
                break;
            case 88:
                Onward = true;
                break;
            case 96:
                Onward = true;
                break;
            case 101:
                Onward = true;
                break;
            case 105:
                Onward = true;
                break;
            case 107:
                Onward = true;
                break;
            case 109:
                Onward = true;
                break;
            case 112:
                Onward = true;
                break;
            case 114:
                Onward = true;
                break;
            case 115:
                Onward = true;
                break;
            case 120:
                Onward = true;
                break;
            case 122:
                Onward = true;
                break;
            case 123:
                Onward = true;
                break;
            case 139:
                Onward = true;
                break;
            case 140:
                Onward = true;
                break;
            case 146:
                Onward = true;
                break;
            case 204:
                Onward = true;
                break;
            case 206:
                Onward = true;
                break;
            case 208:
                Onward = true;
                break;
            case 232:
                Onward = true;
                break;
            case 234:
                Onward = true;
                break;
            case 235:
                Onward = true;
                break;
            case 236:
                Onward = true;
                break;
            case 237:
                Onward = true;
                break;
            case 228:
                Onward = true;
                break;
            case 229:
                Onward = true;
                break;
            case 203:
                Onward = true;
                break;
            case 67:
                if(SavedLocation2 == 1)
                {
                    if(oneInThree == 3)
                    {
                        Onward = true;
                    }
                }
                break;
            case 68:
                if (SavedLocation2 == 1)
                {
                    if (oneInThree == 3)
                    {
                        Onward = true;
                    }
                }
                break;
            case 69:
                if (SavedLocation2 == 1)
                {
                    if (oneInThree == 3)
                    {
                        Onward = true;
                    }
                }
                break;
            default:
                Onward = false;
                break;
        }
        return Onward;
    }

    /// <summary>
    /// Rolls Random.Range(1, 7), which gives 1 to 6. A roll of 1 or 3 with SavedLocation0 at 2 sets
    /// nextIsMain, a one-in-three chance in that state. The result is both stored in the field and
    /// returned, and NextEvForestCard reads the field.
    /// </summary>
    bool NextIsMainEvent()
    {
        nextIsMain = false;
        int randMain = Random.Range(1, 7);
        if (randMain == 1 || randMain == 3)
        {
            if (SavedLocation0 == 2)
            {
                nextIsMain = true;
                
            }
        }
        if (randMain == 7)
        {
            nextIsMain = true;
        }
        return nextIsMain;

    }

    /// <summary>
    /// Grants coins after routing, keyed on the swiped card's number. A left swipe on 56 gives 5, a
    /// right swipe on 72 gives 1, a left swipe on 104 gives 1 and a left swipe on 115 gives 2.
    /// Cards 236 and 238 give 3 and 1 on either side.
    /// </summary>
    void CheckCoins()
    {
        switch (cardNumber)
        {
            case 56:
                if (swipe == 1)
                {
                    InventoryNew.instance.getCoins(5);
                }
                break;
            case 72:
                if (swipe == 2)
                {
                    InventoryNew.instance.getCoins(1);
                }
                break;
            case 104:
                if (swipe == 1)
                {
                    InventoryNew.instance.getCoins(1);
                }
                break;
            case 115:
                if (swipe == 1)
                {
                    InventoryNew.instance.getCoins(2);
                }
                break;
            case 236:
                InventoryNew.instance.getCoins(3);
                break;
            case 238:
                InventoryNew.instance.getCoins(1);
                break;
        }
    }
}
