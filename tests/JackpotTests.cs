/*
 * Stakes one inventory skin in the jackpot, scene 5, and judges the round by the tile the spin
 * stops on. A WID id of 1 is taken as the player's win.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JackpotTests
{
    static jackpot Stake(int level, save sv, int slot)
    {
        Game.Start(5, sv);
        // Picks the level, opens the inventory inside IPanel, taps one slot, spawns that skin into
        // the pot and hides the panel again.
        Game.Run("press level " + level, "show IPanel", "press Inventory", "tap Slot " + slot, "press SpawnItem", "hide IPanel", "look");
        return Game.Main<jackpot>();
    }

    [Fact]
    public void TheAvatarOverTheRayDecidesTheRound()
    {
        (string, int, int)[] items = { ("gray", 0, 1), ("blue", 1, 2), ("green", 2, 0) };
        jackpot j = Stake(0, Game.Items(items), 2);

        Game.Run("press startee");
        bool won = Game.Spin(() => j.sped).GetComponent<WID>().id == 1;
        Game.Run("wait 1");

        Assert.Equal(5, Engine.Scene);
        List<(string, int, int)> expected = new List<(string, int, int)> { items[0], items[2] };
        // On a win, the stake comes back after the two kept items, followed by 49 gray fillers
        // whose case and index come from jackpot.CC and CO.
        if (won) expected = expected.Append(items[1]).Concat(Enumerable.Range(0, 49).Select(i => ("gray", jackpot.CC[i], jackpot.CO[i]))).ToList();
        Assert.Equal(expected, Game.Entries(Game.Saved));
    }

    [Fact]
    public void ALevelFourWinSavesEachFillerAsTheSkinThatWasDrawn()
    {
        jackpot j = Stake(4, Game.Items(("gray", 0, 0), ("red", 1, 0)), 2);
        Transform items = j.ItemPanel.transform;
        // Records the sprites of the pot items after the first child; the saved fillers must match
        // them in order.
        List<Sprite> drawn = Enumerable.Range(1, items.childCount - 1).Select(i => items.GetChild(i).GetComponent<Image>().sprite).ToList();

        Game.Run("press startee");
        // At level 4 the test requires the spin to land on the player's avatar.
        Assert.Equal(1, Game.Spin(() => j.sped).GetComponent<WID>().id);

        List<(string, int, int)> fillers = Game.Entries(Game.Saved).Skip(2).ToList();
        Assert.Contains(fillers, f => f.Item1 == "red");
        Assert.Equal(drawn, fillers.Select(f => Game.Skin(f.Item1, f.Item2, f.Item3).wepon));
    }
}
