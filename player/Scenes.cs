/*
 * Builds each scene's object tree in code and registers the builders with Engine by scene index,
 * so the scripts find their fields filled as after an editor load. Each builder makes a tagged
 * main camera and puts the scene's script on it, then fills that script's fields from small
 * helpers that create named objects, labels, pictures, buttons, strips and prefabs. Every button
 * is recorded in the shared ButtonTargets map together with the object whose method it calls. The
 * catalogue, avatars and empty sprite are static, so every scene and test sees the same instances.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scenes 0–6 as the editor would load them: their objects, the Inspector values the
/// scripts read, and each button's OnClick target. Sprites are blank placeholders with a name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Tier names in the same order as TierValues; CaseOpening also uses each name as a strip
    /// tile's name and tag.
    /// </summary>
    static readonly string[] Tiers = { "gray", "green", "blue", "perpl", "pink", "red" };
    /// <summary>
    /// Base value per tier; Skins multiplies it by the case number plus one and then adds the skin
    /// index.
    /// </summary>
    static readonly double[] TierValues = { 10, 30, 80, 200, 500, 1500 };

    /// <summary>The case catalogue: per case and tier three skins, worth more in later cases.</summary>
    public static readonly scinsscript[] Catalogue = Enumerable.Range(0, 3).Select(c => new scinsscript
    {
        gray = Skins(c, 0), green = Skins(c, 1), blue = Skins(c, 2), perpl = Skins(c, 3), pink = Skins(c, 4), red = Skins(c, 5)
    }).ToArray();

    /// <summary>
    /// Six avatar sprites, picked by the saved avatar number; the tests compare Avatars[4] with a
    /// save whose Ava is 4.
    /// </summary>
    public static readonly Sprite[] Avatars = Enumerable.Range(0, 6).Select(i => new Sprite("avatar" + i)).ToArray();
    /// <summary>
    /// Sprite for inventory slots that hold no skin, also handed to the scripts as defoltSprate.
    /// </summary>
    static readonly Sprite Empty = new Sprite("empty");

    /// <summary>The object whose method each button calls; the method is the button's name.</summary>
    public static readonly Dictionary<GameObject, GameObject> ButtonTargets = new Dictionary<GameObject, GameObject>();

    /// <summary>
    /// Three skins for one case and tier, with sprites named caseC-tier-i. Example: case 2, pink
    /// (tier 4), skin 1 is worth 500 × 3 + 1 = 1501, the price the inventory sale test expects.
    /// </summary>
    static scins[] Skins(int c, int tier) => Enumerable.Range(0, 3).Select(i => new scins
    {
        wepon = new Sprite("case" + c + "-" + Tiers[tier] + "-" + i), coins = TierValues[tier] * (c + 1) + i
    }).ToArray();

    public static void Register()
    {
        // Each call maps a scene index to the builder that Engine runs for that scene.
        Engine.Register(0, MainMenu);
        Engine.Register(1, CaseOpening);
        // Scene 2 has no script of its own, only a menu with LoadScene0 and LoadScene1 buttons and
        // a label. With three cases, the label's text reads LoadScene0 0 to 2.
        Engine.Register(2, () => Label("Cases", Menu(0, 1), "LoadScene0 0 to " + (Catalogue.Length - 1)));
        Engine.Register(3, CoinFlip);
        Engine.Register(4, () => Menu(1, 3, 5, 6));
        Engine.Register(5, Jackpot);
        Engine.Register(6, Roulette);
    }

    /// <summary>
    /// In the menu scene, Invent sits on the camera and gets a CaseOpen on a separate Cases object,
    /// whose ss is the shared catalogue. The inventory panel and the CoinsPanel sale prompt start
    /// hidden, and the prompt shows only after a tile is tapped, as the inventory tests check.
    /// </summary>
    static void MainMenu()
    {
        GameObject cam = MainCamera();
        Invent inv = cam.AddComponent<Invent>();
        inv.cs = Cases(new GameObject("Cases"));
        // The reset button is a child of a menu object, but it calls its method on the camera,
        // where Invent is.
        Button(cam, "delSaves", Menu(2, 4));
        inv.InventPanel = Obj("InventPanel", null, false);
        inv.cashText = Label("Cash", inv.InventPanel);
        inv.Avatarka = Picture("Avatar", inv.InventPanel);
        Button(cam, "EntreAva", inv.InventPanel);
        inv.InvPanel = InventoryPanel(inv.InventPanel);
        inv.CoinsPanel = Obj("CoinsPanel", null, false);
        inv.coinsText = Label("Price", inv.CoinsPanel);
        Button(cam, "acceptSell", inv.CoinsPanel);
        // Prefab for each inventory tile; in this scene it carries SellPanels as its tap script.
        inv.startImage = Slot<SellPanels>();
        inv.defoltSprate = Empty;
        inv.SpriteAva = Avatars;
    }

    static void CaseOpening()
    {
        // For case opening, CaseOpen sits on the camera next to an AudioSource. It is given two
        // clips in the order tick, drop, and one strip tile prefab per tier, each tagged with its
        // tier name.
        GameObject cam = MainCamera();
        cam.AddComponent<AudioSource>();
        CaseOpen co = Cases(cam);
        co._asClip = new[] { new AudioClip("tick"), new AudioClip("drop") };
        co.prefabs = Tiers.Select(t => Tile(t, t)).ToArray();
        // prefabimage holds the Image of each prefab, in the same tier order as prefabs.
        co.prefabimage = co.prefabs.Select(p => p.GetComponent<Image>()).ToArray();
        co.sps = Strip();
        // SpidScrol on the strip reaches back to CaseOpen through cc.
        co.sps.AddComponent<SpidScrol>().cc = co;
        GameObject menu = Menu(1);
        co.dropPan = Obj("DropPanel", null, false);
        co.finalDrop = Picture("Drop", co.dropPan);
        Button(menu, "LoadSceneNull", co.dropPan);
        co.RatePanel = Obj("RatePanel", null, false);
        co.RatePanel.AddComponent<cliclink>();
        Button(cam, "NO", co.RatePanel);
        Button(co.RatePanel, "Gototgoogle", co.RatePanel);
        // Both lists have one entry per catalogue case and start hidden; the scene test checks
        // that choosing case 2 shows entry 2 of each and leaves entry 0 hidden.
        co.DropListe = new GameObject[Catalogue.Length];
        co.CasesListe = new GameObject[Catalogue.Length];
        for (int c = 0; c < Catalogue.Length; c++)
        {
            scinsscript s = Catalogue[c];
            // Lists every skin of the case as spriteName=coins, gray tier first; for case 0 the
            // text starts with case0-gray-0=10 case0-gray-1=11.
            co.DropListe[c] = Label("Drops", null, string.Join(" ", new[] { s.gray, s.green, s.blue, s.perpl, s.pink, s.red }
                .SelectMany(tier => tier.Select(skin => skin.wepon.name + "=" + skin.coins)))).gameObject;
            co.DropListe[c].SetActive(false);
            co.CasesListe[c] = Obj("Case" + c, null, false);
            // Each case's open button is a child of that case's object and calls OpenCase on the
            // camera.
            Button(cam, "OpenCase", co.CasesListe[c]);
        }
    }

    static void CoinFlip()
    {
        // The coin flip has five pots, each with item, value and range labels, an avatar and a
        // hidden skin panel. Every per-pot array has length 5, and index k belongs to pot k.
        GameObject cam = MainCamera();
        Coinflip f = cam.AddComponent<Coinflip>();
        f.cs = Cases(new GameObject("Cases"));
        Menu(1, 4);
        f.item = new Text[5];
        f.randcoin = new Text[5];
        f.coins = new Text[5];
        f.AvaImage = new Image[5];
        f.ScinPanel = new GameObject[5];
        f.randcoins = new double[5];
        f.mincoins = new double[5];
        f.maxcoins = new double[5];
        Image[][] potImages = new Image[5][];
        for (int k = 0; k < 5; k++)
        {
            GameObject pot = Obj("Pot" + k);
            f.item[k] = Label("Items", pot);
            f.randcoin[k] = Label("Value", pot);
            f.coins[k] = Label("Range", pot);
            f.AvaImage[k] = Picture("Avatar", pot);
            f.ScinPanel[k] = Obj("ScinPanel" + k, null, false);
            GameObject panel = f.ScinPanel[k];
            // Pots 0 to 3 show three skins each, pot 4 only two.
            potImages[k] = Enumerable.Range(0, k < 4 ? 3 : 2).Select(i => Picture("Skin", panel)).ToArray();
        }
        f.oneimage = potImages[0];
        f.twoImage = potImages[1];
        f.threeImage = potImages[2];
        f.fourImage = potImages[3];
        f.fiveImage = potImages[4];
        f.rAva = Avatars;
        f.Ava = Picture("You", null);
        f.no = Picture("Opponent", null).gameObject;
        foreach (string method in new[] { "Inventory", "Game", "SP", "betcoinflip" }) Button(cam, method, null);
        f.starte = Button(cam, "playgames", null);
        GameObject stake = Obj("Stake");
        // Nine staked-skin pictures, one for each skin the player can put in.
        f.AddImage = Enumerable.Range(0, 9).Select(i => Picture("Staked", stake)).ToArray();
        f.numberText = Label("Count", stake);
        f.FullCoinsText = Label("Total", stake);
        f.FullInvFlip = Obj("FullInvFlip", null, false);
        // Index 0 is Dark, index 1 is Red.
        f.GamesImage = new[] { Obj("Dark", null, false), Obj("Red", null, false) };
        f.InvPanel = InventoryPanel(null);
        f.startImage = Slot<CoinFlipPanel>();
        f.defoltSprate = Empty;
        f.winorlose = Result();
        // winlose is the hidden WinLose parent of the result label, so showing it also shows the
        // text.
        f.winlose = f.winorlose.transform.parent.gameObject;
    }

    static void Jackpot()
    {
        // As in the coin flip, the jackpot script sits on the camera and takes the catalogue from
        // a separate CaseOpen. The stake pictures, the count and the inventory all live inside the
        // hidden IPanel.
        GameObject cam = MainCamera();
        jackpot j = cam.AddComponent<jackpot>();
        j.cs = Cases(new GameObject("Cases"));
        Menu(1, 4);
        Button(cam, "level", null);
        j.starte = Button(cam, "startee", null);
        j.cashText = Label("Pot", null);
        j.winprocent = Label("Chance", null);
        j.ItemText = Label("Places", null);
        j.ItemPanel = Obj("ItemPanel");
        // Prefab for the items spawned into ItemPanel; it gets an Image so a skin sprite can be
        // set on it.
        j.SpawnImage = Engine.Prefab("Item");
        j.SpawnImage.AddComponent<Image>();
        j.IPanel = Obj("IPanel", null, false);
        Button(cam, "Inventory", j.IPanel);
        Button(cam, "SpawnItem", j.IPanel);
        j.jImage = Enumerable.Range(0, 10).Select(i => Picture("Staked", j.IPanel)).ToArray();
        j.numberText = Label("Count", j.IPanel);
        j.InvPanel = InventoryPanel(j.IPanel);
        j.startImage = Slot<JackImage>();
        j.defoltSprate = Empty;
        j.FullInvAdd = Obj("FullInvAdd", null, false);
        j.scrolPanel = Strip();
        // JacpotSpeed on the strip reaches the jackpot script through jack.
        j.scrolPanel.AddComponent<JacpotSpeed>().jack = j;
        // Avatar tile for the strip; it is tagged Untagged, unlike the tier tiles in case opening.
        j.RandomAva = Tile("Avatar", "Untagged");
        j.AvaSprite = Avatars;
        j.winorlose = Result();
        j.winlose = j.winorlose.transform.parent.gameObject;
    }

    static void Roulette()
    {
        // Roulette has no CaseOpen. Its three colour tiles are tagged red, dark and green and get
        // a sprite named after that colour. The roulette tests read the result from the tag of the
        // tile that stops under the ray.
        GameObject cam = MainCamera();
        roulette r = cam.AddComponent<roulette>();
        Menu(1, 4);
        r.betText = Label("Bet", null);
        r.cashText = Label("Cash", null);
        Button(cam, "AmountBet", null);
        Button(cam, "ChoiceBet", null);
        r.starte = Button(cam, "Spawn", null);
        r.SpawnColor = new[] { "red", "dark", "green" }.Select(colour => Tile(colour, colour)).ToArray();
        foreach (GameObject tile in r.SpawnColor) tile.GetComponent<Image>().sprite = new Sprite(tile.name);
        r.ScrolPanel = Strip();
        r.ScrolPanel.AddComponent<rouletteSpeed>().roul = r;
        r.winorlose = Result();
        r.winlose = r.winorlose.transform.parent.gameObject;
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        // The object is parented before its active flag is set; a null parent leaves it at the
        // root.
        if (parent != null) o.transform.SetParent(parent.transform);
        o.SetActive(active);
        return o;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Picture(string name, GameObject parent) => Obj(name, parent).AddComponent<Image>();

    static Button Button(GameObject target, string method, GameObject parent)
    {
        // The button object is named after the method it calls, and target is the object that
        // method is looked up on. Returning the Button component lets a script lock the button
        // through interactable.
        GameObject o = Obj(method, parent);
        ButtonTargets[o] = target;
        return o.AddComponent<Button>();
    }

    static GameObject MainCamera()
    {
        // Each builder puts its main script on this tagged camera object.
        GameObject cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    /// <summary>The LoadScene script with a button for each scene it may switch to.</summary>
    static GameObject Menu(params int[] scenes)
    {
        // Each number becomes a button named LoadScene plus that number, calling that method on
        // this menu's LoadScene. The scene test shows that LoadScene1 in case opening leads to
        // scene 0, so the number names a method and need not be the target scene.
        GameObject menu = Obj("Menu");
        menu.AddComponent<LoadScene>();
        foreach (int scene in scenes) Button(menu, "LoadScene" + scene, menu);
        return menu;
    }

    static CaseOpen Cases(GameObject holder)
    {
        // Every scene's CaseOpen gets the same static catalogue, so skins and values agree across
        // scenes.
        CaseOpen co = holder.AddComponent<CaseOpen>();
        co.ss = Catalogue;
        return co;
    }

    /// <summary>A strip on y = 0 whose tiles stand 4 units apart, starting at x = 0.</summary>
    static GameObject Strip()
    {
        GameObject strip = Obj("Strip");
        strip.AddComponent<HorizontalLayoutGroup>().spacing = 4;
        return strip;
    }

    /// <summary>A strip tile prefab, 4 units wide, that the ray can hit.</summary>
    static GameObject Tile(string name, string tag)
    {
        GameObject tile = Engine.Prefab(name);
        // The tag tells which tile stopped under the ray: a tier, a colour or Untagged.
        tile.tag = tag;
        tile.AddComponent<Image>();
        tile.AddComponent<WID>();
        // Without this collider the ray would hit no tile.
        tile.AddComponent<BoxCollider2D>().size = new Vector2(4, 4);
        return tile;
    }

    /// <summary>An inventory tile prefab with the scene's tap script.</summary>
    static GameObject Slot<T>() where T : Component, new()
    {
        GameObject slot = Engine.Prefab("Slot");
        // Weapon is the tag the inventory tests search for when listing the tiles.
        slot.tag = "Weapon";
        slot.AddComponent<Image>().sprite = Empty;
        slot.AddComponent<WID>();
        // T is the scene's tap script: SellPanels, CoinFlipPanel or JackImage.
        slot.AddComponent<T>();
        return slot;
    }

    static GameObject InventoryPanel(GameObject parent)
    {
        GameObject panel = Obj("InvPanel", parent);
        panel.AddComponent<ContentSizeFitter>();
        return panel;
    }

    /// <summary>
    /// Returns the label; scripts reach the hidden WinLose object from it through its parent.
    /// </summary>
    static Text Result() => Label("Result", Obj("WinLose", null, false));
}
