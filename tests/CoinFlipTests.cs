/*
 * Plays the coin flip in scene 3 through Game's scripted input and then checks the saved
 * inventory. Both tests start from nine gray skins, three from each case, worth 10, 11, 12, 20,
 * 21, 22, 30, 31 and 32.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CoinFlipTests
{
    static readonly (string, int, int)[] Grays =
        Enumerable.Range(0, 9).Select(i => ("gray", i / 3, i % 3)).ToArray();

    static double Value((string tier, int c, int id) item) => Game.Skin(item.tier, item.c, item.id).coins;

    [Fact]
    public void AWinReturnsTheStakeAndAddsThePotAndALossKeepsTheStakeLost()
    {
        Game.Start(3, Game.Items(Grays));
        Coinflip f = Game.Main<Coinflip>();
        Game.Run("press Inventory");
        List<(string, int, int)> left = Grays.ToList(), staked = new List<(string, int, int)>();
        // Stakes greedily, dearest skin first, while the total is below pot 0's minimum and stays
        // within its maximum. The slot number comes from the list of skins not yet staked, because
        // a staked tile leaves the inventory and the later tiles move up.
        foreach ((string, int, int) item in Grays.OrderByDescending(Value))
            if (f.fullCoins < f.mincoins[0] && f.fullCoins + Value(item) <= f.maxcoins[0])
            {
                Game.Run("tap Slot " + (left.IndexOf(item) + 1), "look");
                left.Remove(item);
                staked.Add(item);
            }

        Game.Run("press Game 0", "press SP", "press betcoinflip 0", "press playgames");
        bool won = f.winorlose.text == "YOU WIN";
        Assert.True(won || f.winorlose.text == "YOU LOSE");
        Game.Run("wait 1");

        Assert.Equal(3, Engine.Scene);
        List<(string, int, int)> expected = left;
        // On a win, the expected save is the unstaked skins, then the stake back, then
        // Coinflip.one gray skins whose case and index come from CC and CO.
        if (won) expected = left.Concat(staked).Concat(Enumerable.Range(0, Coinflip.one).Select(i => ("gray", Coinflip.CC[i], Coinflip.CO[i]))).ToList();
        Assert.Equal(expected, Game.Entries(Game.Saved));
    }

    [Fact]
    public void TheStartStaysLockedWhileTheStakeIsAboveThePotsRange()
    {
        Game.Start(3, Game.Items(Grays));
        Coinflip f = Game.Main<Coinflip>();
        Game.Run("press Inventory");
        // Stakes all nine skins, 198 coins in total, which the assertion below requires to exceed
        // pot 0's maximum.
        for (int i = 0; i < Grays.Length; i++) Game.Run("tap Slot 1", "look");

        Game.Run("press Game 0", "press betcoinflip 1", "press playgames", "look");

        Assert.True(f.fullCoins > f.maxcoins[0]);
        Assert.False(f.starte.interactable);
        Assert.False(f.winlose.activeSelf);
    }
}
