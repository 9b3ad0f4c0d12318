/*
 * Checks the menu scene's inventory. Open starts scene 0 with a given save and shows InventPanel,
 * and the tests find the tiles by their Weapon tag.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests
{
    static Invent Open(save sv)
    {
        Game.Start(0, sv);
        Game.Run("show InventPanel", "look");
        return Game.Main<Invent>();
    }

    static GameObject[] Tiles => GameObject.FindGameObjectsWithTag("Weapon");

    [Fact]
    public void ShowingTheInventoryBuildsATilePerSlotWithCashAndAvatar()
    {
        // Values follow Scenes.Skins; for example, blue in case 1, skin 2, is worth 80 × 2 + 2 =
        // 162.
        save sv = Game.Items(("blue", 1, 2), ("red", 0, 1));
        sv.cash = 75;
        sv.Ava = 4;

        Invent inv = Open(sv);

        Assert.Equal(new[] { Game.Skin("blue", 1, 2), Game.Skin("red", 0, 1) }.Select(s => (s.wepon, s.coins)),
            Tiles.Select(t => (t.GetComponent<Image>().sprite, t.GetComponent<WID>().coins)));
        Assert.Equal("75", inv.cashText.text);
        Assert.Same(Scenes.Avatars[4], inv.Avatarka.sprite);
    }

    [Fact]
    public void SellingATileMovesTheLaterOnesDownAndAddsItsValueToTheCash()
    {
        save sv = Game.Items(("gray", 0, 0), ("pink", 2, 1), ("green", 1, 0));
        sv.cash = 5;
        Invent inv = Open(sv);

        // Slot 2 holds pink from case 2, skin 1, worth 500 × 3 + 1 = 1501. Selling it raises the
        // cash to 5 + 1501 = 1506 and drops the slot count to 2.
        Game.Run("tap Slot 2");
        Assert.True(inv.CoinsPanel.activeSelf);
        Assert.Equal("Sell a skin for 1501", inv.coinsText.text);

        Game.Run("press acceptSell");

        save saved = Game.Saved;
        Assert.Equal(new[] { ("gray", 0, 0), ("green", 1, 0) }, Game.Entries(saved));
        Assert.Equal(2, saved.sloot);
        Assert.Equal(1506, saved.cash);
        Assert.False(inv.CoinsPanel.activeSelf);
        Assert.Equal(Game.Skin("green", 1, 0).wepon, Tiles[1].GetComponent<Image>().sprite);
    }

    [Fact]
    public void TappingAnEmptyTileRaisesNoPrompt()
    {
        save sv = Game.Items(("gray", 0, 0), ("blue", 0, 0));
        // A null weapon entry gives an empty tile in slot 2.
        sv.weapon[1] = null;
        Invent inv = Open(sv);

        Game.Run("tap Slot 2", "look");

        Assert.False(inv.CoinsPanel.activeSelf);
        Assert.False(Invent.sellItem);
    }

    [Fact]
    public void ChosenAvatarIsSavedAndShown()
    {
        Invent inv = Open(null);

        Game.Run("press EntreAva 3", "look");

        Assert.Equal(3, Game.Saved.Ava);
        Assert.Same(Scenes.Avatars[3], inv.Avatarka.sprite);
    }

    [Fact]
    public void ResetDropsTheSaveAndStartsTheMenuFromAFreshOne()
    {
        Open(Game.Items(("red", 2, 2)));

        // The reset reloads scene 0 and leaves the prefs holding the JSON of a new save.
        Game.Run("press delSaves", "look");

        Assert.Equal(0, Engine.Scene);
        Assert.Equal(JsonUtility.ToJson(new save()), PlayerPrefs.GetString("inv"));
    }
}
