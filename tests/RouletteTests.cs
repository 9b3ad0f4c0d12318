/*
 * Spins the roulette in scene 6 and checks stakes and payouts against the saved cash. From the
 * asserted numbers, stake option 1 is 50, option 2 is 100, and option 4 is half the cash.
 */
using UnityEngine;
using Xunit;

public class RouletteTests
{
    [Fact]
    public void TheColourOverTheRayDecidesTheSavedCash()
    {
        Game.Start(6, new save { cash = 1000 });
        roulette r = Game.Main<roulette>();

        Game.Run("press AmountBet 2", "press ChoiceBet 1", "press Spawn");
        string colour = Game.Spin(() => r.sped).tag;

        // With 1000 cash and a 100 stake on dark, landing on dark saves 1100 and any other colour
        // saves 900.
        Assert.Equal(colour == "dark" ? 1100 : 900, Game.Saved.cash);
        Assert.Equal(colour == "dark" ? "YOU WIN" : "YOU LOSE", r.winorlose.text);
        Game.Run("wait 1");
        Assert.NotSame(r, Game.Main<roulette>());
        Assert.Equal(6, Engine.Scene);
    }

    [Fact]
    public void GreenPaysFourteenTimesTheStake()
    {
        Game.Start(6, new save { cash = 60 });
        roulette r = Game.Main<roulette>();
        Game.Run("press AmountBet 1", "press ChoiceBet 2", "press Spawn");
        // Retags every strip tile green so the spin must stop on green; 60 − 50 leaves 10, and the
        // win adds 14 × 50.
        for (int i = 0; i < r.ScrolPanel.transform.childCount; i++) r.ScrolPanel.transform.GetChild(i).gameObject.tag = "green";

        Game.Spin(() => r.sped);

        Assert.Equal(10 + 14 * 50, Game.Saved.cash);
    }

    [Fact]
    public void AStakeTheCashDoesNotCoverIsNotTakenAndTheStartStaysLocked()
    {
        Game.Start(6, new save { cash = 40 });
        roulette r = Game.Main<roulette>();

        Game.Run("press AmountBet 1", "press ChoiceBet 0", "look");

        // A 50 stake on 40 cash is refused, so neither the bet nor the cash changes.
        Assert.Equal(0, r.bet);
        Assert.Equal("40", r.cashText.text);
        Assert.False(r.starte.interactable);
    }

    [Fact]
    public void OptionFourStakesHalfTheCash()
    {
        Game.Start(6, new save { cash = 100 });
        roulette r = Game.Main<roulette>();

        Game.Run("press AmountBet 4", "look");

        Assert.Equal(50, r.bet);
        Assert.Equal("50", r.cashText.text);
    }
}
