/*
 * Each test builds a Game from a chosen opening card, optional seed and preset state, swipes with
 * strings of "l" and "r" keys, then checks the number Swipe returns, the scene's deck or the
 * screen text. State is set before swiping because swipes read it: the hour, flags on
 * game.display, and singletons such as stats.instance and InventoryNew.instance.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests
{
    [Theory]
    [InlineData(453, "l", 3, "Event", "energy 50  karma 50  health 40", "coins 0", "Hurt")]
    [InlineData(454, "r", 1, "Event", "energy 45  karma 50  health 45", "coins 0", "Hurt BlockBroken")]
    [InlineData(454, "r", 3, "Forest", "energy 40  karma 50  health 50", "coins 1", "Strike Block")]
    [InlineData(454, "l", 3, "Event", "energy 40  karma 50  health 50", "coins 0", "Block")]
    public void AFightOrBlockLostGoesBackToTheFoeAndOneWonOnToTheForest(int open, string key, int seed, string deck, string stats, string coins, string triggers)
    {
        Game game = new Game(open: open, seed: seed);
        // The hour is pinned so each case's result depends only on the opening card, key and seed.
        game.scene.gameManager.curTime = 12;
        game.Swipe(key);
        Assert.Equal(deck, game.scene.Deck());
        Assert.Contains(stats, game.screen);
        Assert.Contains(coins, game.screen);
        // EndsWith makes the trigger list the screen's last line and requires exactly these
        // triggers in this order.
        Assert.EndsWith("triggers: " + triggers + "\n", game.screen);
    }

    [Fact]
    public void ABlockLostAfterAnEarlierFightWonGoesBackToTheFoe()
    {
        Game game = new Game(open: 453);
        game.scene.gameManager.curTime = 12;
        game.Swipe("r");
        // Swipes left until card 451 comes up, capped at 100 so the loop always ends; if 451 never
        // comes, the next assertion fails.
        for (int i = 0; i < 100 && game.display.cardNumber != 451; i++)
        {
            game.Swipe("l");
        }
        Assert.Equal(452, game.Swipe("rrr"));
        Assert.Contains("triggers: Hurt BlockBroken", game.screen);
    }

    [Theory]
    [InlineData(877, 884)]
    [InlineData(879, 885)]
    [InlineData(881, 883)]
    public void ATownPurchaseIsRefusedWithoutTheCoins(int open, int refused)
    {
        Game game = new Game(open: open);
        game.scene.gameManager.curTime = 20;
        // After the refusal the screen must show health 20, nothing gained in coins, food or
        // water, and the hour still at 20.
        stats.instance.setHealth(-30);
        Assert.Equal(refused, game.Swipe("l"));
        Assert.Contains("health 20", game.screen);
        Assert.Contains("coins 0  food 0  water 0", game.screen);
        Assert.Contains("hour 20", game.screen);
    }

    [Theory]
    [InlineData(17, 0, 855)]
    [InlineData(5, 1, 852)]
    [InlineData(17, 1, 853)]
    [InlineData(1, 1, 855)]
    public void TheHourBringsTheEveningCardAndAVampireItsOwnHours(int hour, int vampire, int timeCard)
    {
        Game game = new Game(open: 1);
        game.scene.gameManager.curTime = hour;
        game.display.areVampire = vampire;
        Assert.Equal(timeCard, game.Swipe("r"));
    }

    [Fact]
    public void TheClockWrapsFrom23To0()
    {
        Game game = new Game(open: 1);
        game.scene.gameManager.curTime = 23;
        game.Swipe("r");
        Assert.Contains("hour 0", game.screen);
    }

    [Fact]
    public void AnEarlierCountdownHoldsBackTheLaterOnes()
    {
        Game game = new Game(open: 1031);
        game.Swipe("r");
        game.display.wolfBite = 1;
        // With wolfBite set, six swipes reach 1032, five more must not land on 491, and one
        // further swipe must.
        Assert.Equal(1032, game.Swipe("llllll"));
        Assert.NotEqual(491, game.Swipe("lllll"));
        Assert.Equal(491, game.Swipe("l"));
    }

    [Fact]
    public void RandomDrawsSkipTheRecentCards()
    {
        // Cards a rule may swap in after the recent check: 57 through 68, plus 100 and 121.
        int[] forestSwaps = Enumerable.Range(57, 12).Concat(new[] { 100, 121 }).ToArray();
        int[] evForestSwaps = { 9, 10, 19, 22, 27, 36 };
        Game game = new Game(saveLocation0: 0);
        // A fixed seed makes the 400 random left or right swipes repeat on every run.
        System.Random keys = new System.Random(1);
        for (int i = 0; i < 400; i++)
        {
            // Copies keep the history as it was before the swipe, for comparison afterwards.
            int[] forest = (int[])game.display.usedCards.Clone();
            int[] evForest = (int[])game.display.usedEvForest.Clone();
            game.Swipe(keys.Next(2) == 0 ? "l" : "r");
            AssertNotRecent(forest, game.display.usedCards, forestSwaps);
            // Slots that differ from the copy hold the newly recorded draws; on a forest draw the
            // first must equal CardNumberArray.
            int[] recorded = game.display.usedCards.Where((card, place) => card != forest[place]).ToArray();
            if (game.display.ForestArray && recorded.Length > 0)
            {
                Assert.Equal(recorded[0], game.display.CardNumberArray);
            }
            AssertNotRecent(evForest, game.display.usedEvForest, evForestSwaps);
        }
    }

    /// <summary>
    /// A draw just recorded was not among the recent ones, unless a rule swapped it for another
    /// card after the check.
    /// </summary>
    static void AssertNotRecent(int[] before, int[] after, int[] swaps)
    {
        // Compares slot by slot, so both arrays are read as the same length; a changed slot
        // holding a non-swap card must not appear anywhere in the earlier history.
        for (int i = 0; i < after.Length; i++)
        {
            if (after[i] != before[i] && !swaps.Contains(after[i]))
            {
                Assert.DoesNotContain(after[i], before);
            }
        }
    }

    [Fact]
    public void PlayGoesOnPastTheReturnedBook()
    {
        Game game = new Game(open: 1);
        game.display.bookReturn = 1;
        // With bookReturn set, six swipes reach 1035 and one more moves on to 1037.
        Assert.Equal(1035, game.Swipe("llllll"));
        Assert.Equal(1037, game.Swipe("l"));
    }

    [Fact]
    public void ForestEventsStillComeAfterAWerewolfBite()
    {
        Game game = new Game(open: 490, seed: 4);
        game.display.SavedLocation0 = 0;
        // Seed 4 fixes the draws; after the bite cards 491 and 492, at least 3 of the next 40
        // swipes must land in the EvForest deck.
        Assert.Equal(491, game.Swipe("lllllll"));
        Assert.Equal(492, game.Swipe("l"));
        int events = 0;
        for (int i = 0; i < 40; i++)
        {
            game.Swipe("l");
            events += game.scene.Deck() == "EvForest" ? 1 : 0;
        }
        Assert.True(events >= 3);
    }

    [Fact]
    public void Gateway274LeadsToMain1039WithCheckpoint7AndMap2()
    {
        Game game = new Game(open: 274);
        // Checkpoint 7 and map 2 are both set before the swipe, so card 274 leads to 1039.
        game.display.SavedLocation7 = 1;
        InventoryNew.instance.activateMap2();
        Assert.Equal(1039, game.Swipe("l"));
    }
}
