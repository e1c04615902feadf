/*
 * Checks the game one job at a time by playing the example scene through Game: each test builds a
 * fresh Game, which rebuilds the scene, resets the GameManager statics and seeds the draws. It
 * then swipes by command characters and asserts on the card number returned, Scene.Deck() or the
 * screen text. Tests run one at a time because the statics and the instance fields are shared
 * between scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test a job, played through the example's scene.
/// </summary>
public class JobTests
{
    [Fact]
    public void ANewGameOpensTheStoryOnMain1001AndARunWithoutCheckpoint0OnAForestCard()
    {
        // The default Game sets the index to 1001 - 1001 = 0 with checkpoint 0 at 1, so the story
        // opens on Main 1001 with the Main track on.
        Game game = new Game();
        Assert.StartsWith("Main 1001:", game.screen);
        Assert.True(game.Playing("Main"));

        // With checkpoint 0 at 0 the run opens on a Forest card instead; its number is only
        // checked to lie in 2..75.
        game = new Game(saveLocation0: 0);
        Assert.Equal("Forest", game.scene.Deck());
        Assert.InRange(game.display.cardNumber, 2, 75);
    }

    [Fact]
    public void TheScreenShowsTheCardFromTheDecksFileAndALeanShowsItsHint()
    {
        // The row replaces Main 1001 and follows ReadCard's field order: texts, four left changes,
        // four right changes, timeChange, cardActive.
        Game game = new Game(decks: Game.DecksWith("Main\t1001\tA fork\tGo west\tGo east\t5\t-3\t2\t-1\t0\t0\t0\t0\tfalse\ttrue"));
        Assert.StartsWith("Main 1001: A fork\n  left: Go west | right: Go east | hint: none", game.screen);
        // A lean sets a begin flag and no swipe, so the card stays and only the hint changes; '>'
        // clears the left lean as it sets the right.
        game.Swipe("<");
        Assert.Contains("hint: left", game.screen);
        game.Swipe(">");
        Assert.Contains("hint: right", game.screen);
    }

    [Fact]
    public void ASwipeAppliesTheCardsStatChangesThenRoutesTheNextCard()
    {
        Game game = new Game(decks: Game.DecksWith("Main\t1001\t\t\t\t5\t-3\t2\t-1\t0\t0\t0\t0\tfalse\ttrue"));
        // Left changes 5, -3, 2, -1 on stats at 50 give 55, 47, 52, 49, and the swiped card routes
        // on to 1073.
        Assert.Equal(1073, game.Swipe("l"));
        Assert.Contains("energy 55  karma 47  health 52  wildlife 49", game.screen);
    }

    [Fact]
    public void RoutingFollowsUpAndHoldsGatewaysForTheirCheckpoint()
    {
        Assert.Equal(201, new Game(open: 2).Swipe("l"));

        // At hour 12 card 275 without checkpoint 1 goes back to the Forest; with SavedLocation1
        // set it leads to 1022.
        Game game = new Game(open: 275);
        game.scene.gameManager.curTime = 12;
        game.Swipe("l");
        Assert.Equal("Forest", game.scene.Deck());

        game = new Game(open: 275);
        game.display.SavedLocation1 = 1;
        Assert.Equal(1022, game.Swipe("l"));

        // Card 67 with checkpoint 2 set lands in the Forest, and the swipe moves the hour from 12
        // to 13.
        game = new Game(open: 67, seed: 3);
        game.scene.gameManager.curTime = 12;
        game.display.SavedLocation2 = 1;
        game.Swipe("l");
        Assert.Equal("Forest", game.scene.Deck());
        Assert.Contains("hour 13", game.screen);
    }

    [Fact]
    public void AForestEventIsForcedEveryThreeToFiveForestDraws()
    {
        Game game = new Game(saveLocation0: 0);
        int draws = 0, events = 0;
        for (int i = 0; i < 100 && events < 3; i++)
        {
            // Only a swipe that changes usedCardPlace counts as a draw; each EvForest card must
            // follow 3 to 5 draws, and the loop stops after three events or 100 swipes.
            int place = game.display.usedCardPlace;
            game.Swipe("l");
            if (game.scene.Deck() == "EvForest")
            {
                Assert.InRange(draws, 3, 5);
                draws = 0;
                events++;
            }
            else if (game.display.usedCardPlace != place)
            {
                draws++;
            }
        }
        Assert.Equal(3, events);
    }

    /// <summary>
    /// Each row gives the opening card, the swipe that starts the effect, the count of left swipes
    /// during which the forced card must not show, and that card, which must show on the next swipe
    /// and not on the one after.
    /// </summary>
    [Theory]
    [InlineData(1057, "l", 5, 1058)]
    [InlineData(1031, "r", 5, 1032)]
    [InlineData(1029, "r", 10, 928)]
    [InlineData(490, "l", 5, 491)]
    [InlineData(510, "r", 5, 511)]
    public void ATimedEffectForcesItsCardOnceItsCountdownRunsOut(int open, string first, int countdown, int forced)
    {
        Game game = new Game(open: open);
        game.Swipe(first);
        Assert.NotEqual(forced, game.Swipe(new string('l', countdown)));
        Assert.Equal(forced, game.Swipe("l"));
        Assert.NotEqual(forced, game.Swipe("l"));
    }

    /// <summary>
    /// Each row moves one stat by 50 from 50 to 0 or 100; the death card depends on stat and bound,
    /// e.g. karma at 0 gives 902 and at 100 gives 901.
    /// </summary>
    [Theory]
    [InlineData(0, -50, 0, 0, 902)]
    [InlineData(0, 50, 0, 0, 901)]
    [InlineData(-50, 0, 0, 0, 905)]
    [InlineData(50, 0, 0, 0, 907)]
    [InlineData(0, 0, -50, 0, 913)]
    [InlineData(0, 0, 50, 0, 910)]
    [InlineData(0, 0, 0, -50, 906)]
    [InlineData(0, 0, 0, 50, 904)]
    public void AStatAtABoundShowsItsDeathCardAndSwipingItStartsANewRun(int energy, int karma, int health, int wildlife, int deathCard)
    {
        Game game = new Game(decks: Game.DecksWith($"Main\t1001\t\t\t\t{energy}\t{karma}\t{health}\t{wildlife}\t0\t0\t0\t0\tfalse\ttrue"));
        // The hour starts away from 8 so the new run can be seen putting it back.
        game.scene.gameManager.curTime = 20;
        Assert.Equal(deathCard, game.Swipe("l"));
        // Swiping the death card starts a new run on 1001 with every stat at 50.
        Assert.Equal(1001, game.Swipe("l"));
        Assert.Contains("energy 50  karma 50  health 50  wildlife 50", game.screen);
        Assert.Contains("hour 8", game.screen);
    }

    [Fact]
    public void AFightWonCostsEnergyPaysACoinAndEndsTheFightMusic()
    {
        // Card 252 at hour 12 leads into fight 451 with the Fight track; r then l reach 453, and
        // the last r ends the fight in the Forest with energy 50 - 5 = 45, one coin, a Strike
        // trigger and Main playing again.
        Game game = new Game(open: 252);
        game.scene.gameManager.curTime = 12;
        Assert.Equal(451, game.Swipe("l"));
        Assert.True(game.Playing("Fight"));
        Assert.Equal(453, game.Swipe("rl"));
        game.Swipe("r");
        Assert.Equal("Forest", game.scene.Deck());
        Assert.Contains("energy 45  karma 50  health 50", game.screen);
        Assert.Contains("coins 1", game.screen);
        Assert.Contains("triggers: Strike", game.screen);
        Assert.True(game.Playing("Main"));
        Assert.False(game.Playing("Fight"));
    }

    [Fact]
    public void CoinsPayForTheInnAndWaterAndMapsFoodAndItemsAreHeld()
    {
        // Card 236 right gives 3 coins; the inn at hour 20 takes 3 to 1 and sets the hour to 8,
        // and two more swipes leave 0 coins and 2 water.
        Game game = new Game(open: 236);
        Assert.Equal(877, game.Swipe("r"));
        Assert.Contains("coins 3", game.screen);
        game.scene.gameManager.curTime = 20;
        Assert.Equal(878, game.Swipe("l"));
        Assert.Contains("coins 1", game.screen);
        Assert.Contains("hour 8", game.screen);
        Assert.Equal(880, game.Swipe("ll"));
        Assert.Contains("coins 0  food 0  water 2", game.screen);

        game = new Game(open: 1015);
        game.Swipe("l");
        Assert.Contains("coins 0", game.screen);

        // The map flag appears in the held list beside the items, and its part counter is 1.
        game = new Game(open: 1030);
        game.Swipe("l");
        Assert.Contains("held: map1", game.screen);
        Assert.Equal(1, InventoryNew.instance.mapPart1);

        game = new Game(open: 58);
        game.Swipe("l");
        Assert.Contains("food 1", game.screen);

        game = new Game(open: 1037);
        game.Swipe("l");
        Assert.Contains("held: potionOfDeath", game.screen);
    }

    [Fact]
    public void TheHourMovesOnWithEachForestSwipeAndNightLeadsToTheInn()
    {
        // With seed 2 from hour 21, a right swipe leads to 851 at hour 22, the next to 853 with
        // the hour set to 8, and the one after is back in the Forest at 9.
        Game game = new Game(saveLocation0: 0, seed: 2);
        game.scene.gameManager.curTime = 21;
        Assert.Equal(851, game.Swipe("r"));
        Assert.Contains("hour 22", game.screen);
        Assert.Equal(853, game.Swipe("l"));
        Assert.Contains("hour 8", game.screen);
        game.Swipe("l");
        Assert.Equal("Forest", game.scene.Deck());
        Assert.Contains("hour 9", game.screen);
    }

    [Fact]
    public void CheckpointsAreCopiedToGameManagerOnTheNextSwipeAndRestoredByStart()
    {
        // Checkpoint 1 reaches GameManager one swipe late: still 0 after the first swipe, 1 after
        // the second, with checkpoint 0 cleared.
        Game game = new Game(open: 1021);
        game.Swipe("l");
        Assert.Equal(0, GameManager.saveLocation1);
        game.Swipe("l");
        Assert.Equal(1, GameManager.saveLocation1);
        Assert.Equal(0, GameManager.saveLocation0);

        // A new scene without ResetGame keeps the statics, so Start restores SavedLocation1 and,
        // with checkpoint 0 at 0, opens on a Forest card.
        Scene scene = Scene.Build(Scene.ShippedDecks);
        PlayerLoop.RunFrame();
        Assert.Equal(1, scene.display.SavedLocation1);
        Assert.Equal("Forest", scene.Deck());
    }

    [Fact]
    public void TheCastleHasItsOwnMusic()
    {
        // Entering the Castle at 401 swaps Main for the Castle track, and the next right swipe
        // swaps them back.
        Game game = new Game(open: 255);
        Assert.Equal(401, game.Swipe("l"));
        Assert.True(game.Playing("Castle"));
        Assert.False(game.Playing("Main"));
        game.Swipe("r");
        Assert.True(game.Playing("Main"));
        Assert.False(game.Playing("Castle"));
    }

    [Fact]
    public void RainStopsAfterItsForestDrawsAndSomeDrawsShakeTheCameraAndTheCureHidesThePoison()
    {
        Game game = new Game(open: 1013);
        Assert.Contains("poison: yes", game.screen);
        game.Swipe("l");
        Assert.False(PoisonGlow.instance.gameObject.activeSelf);
        Assert.Contains("poison: no", game.screen);

        // The rain card starts rain that lasts at least two swipes and must stop within ten more.
        game = new Game(open: 565);
        game.Swipe("l");
        Assert.Contains("rain: yes", game.screen);
        game.Swipe("l");
        Assert.Contains("rain: yes", game.screen);
        for (int i = 0; i < 10 && game.screen.Contains("rain: yes"); i++)
        {
            game.Swipe("l");
        }
        Assert.Contains("rain: no", game.screen);

        // Forest indices whose cards shake the camera: over 300 right swipes a Shake trigger must
        // show exactly when a Forest card at one of them is shown, at least once.
        int[] shaking = { 37, 52, 135, 136, 140, 141, 142, 149, 150, 151, 152, 153, 154 };
        int shakes = 0;
        game = new Game(saveLocation0: 0);
        for (int i = 0; i < 300; i++)
        {
            game.Swipe("r");
            bool shaken = game.scene.Deck() == "Forest" && shaking.Contains(game.display.CardNumberArray);
            Assert.Equal(shaken, game.screen.Contains("Shake"));
            shakes += shaken ? 1 : 0;
        }
        Assert.NotEqual(0, shakes);
    }

    [Fact]
    public void TheDeckOverrideShowsTheChosenDeck()
    {
        Game game = new Game(open: 229);
        // The override with arrayNumber 2 makes the next card come from the Event deck.
        game.display.testArray = true;
        game.display.arrayNumber = 2;
        game.Swipe("l");
        Assert.Equal("Event", game.scene.Deck());
    }

    [Fact]
    public void TheFinalCardStartsTheGameOverKeepingCheckpoint11()
    {
        // Checkpoints 3, 7 and 10, a wolf bite, karma 50 - 20 = 30 and hour 20 are set so the
        // restart can be seen clearing them; one more swipe then writes checkpoints 11 and 0 as 1.
        Game game = new Game(open: 1072);
        game.display.SavedLocation3 = 1;
        game.display.SavedLocation7 = 1;
        game.display.SavedLocation10 = 1;
        game.display.wolfBite = 1;
        stats.instance.setKarma(-20);
        game.scene.gameManager.curTime = 20;
        Assert.Equal(1001, game.Swipe("r"));
        Assert.Contains("karma 50", game.screen);
        Assert.Contains("hour 8", game.screen);
        Assert.Equal(0, game.display.SavedLocation3);
        Assert.Equal(0, game.display.wolfBite);
        Assert.Equal(0, game.display.SavedLocation7);
        Assert.Equal(0, game.display.SavedLocation10);
        game.Swipe("r");
        Assert.Equal(1, GameManager.saveLocation11);
        Assert.Equal(1, GameManager.saveLocation0);
    }
}
