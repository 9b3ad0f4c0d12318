using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using UnityEngine;

/// <summary>Drives the real scenes as the player does, from a given save.</summary>
static class Game
{
    /// <summary>Loads the scene as a fresh start of the game would, with this save, and runs its first frame.</summary>
    public static void Start(int scene, save sv = null)
    {
        CaseOpen.chek = false;
        PlayerPrefs.DeleteAll();
        if (sv != null) PlayerPrefs.SetString("inv", JsonUtility.ToJson(sv));
        UnityEngine.Random.InitState(7);
        Scenes.Register();
        Engine.Load(scene);
        Engine.Frame();
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands) Player.Run(command);
    }

    public static save Saved => JsonUtility.FromJson<save>(PlayerPrefs.GetString("inv"));

    public static T Main<T>() where T : Component => Camera.main.GetComponent<T>();

    /// <summary>Runs frames until the strip stops; returns what lay under the ray in that last frame.</summary>
    public static Collider2D Spin(Func<float> speed)
    {
        Collider2D hit = null;
        for (int frame = 0; speed() != 0 && frame < 5000; frame++)
        {
            hit = Physics2D.Raycast(Vector2.down, Vector2.up).collider;
            Engine.Frame();
        }
        Assert.Equal(0, speed());
        return hit;
    }

    public static scins Skin(string tier, int c, int id) => ((scins[])typeof(scinsscript).GetField(tier).GetValue(Scenes.Catalogue[c]))[id];

    public static save Items(params (string tier, int c, int id)[] items)
    {
        save sv = new save();
        foreach ((string tier, int c, int id) in items)
        {
            sv.weapon[sv.weaponCount] = tier;
            sv.currentCase[sv.weaponCount] = c;
            sv.ids[sv.weaponCount] = id;
            sv.coins[sv.weaponCount++] = Skin(tier, c, id).coins;
        }
        sv.sloot = sv.weaponCount;
        return sv;
    }

    /// <summary>The saved items, in slot order.</summary>
    public static List<(string, int, int)> Entries(save sv) =>
        Enumerable.Range(0, sv.weaponCount).Select(i => (sv.weapon[i], sv.currentCase[i], sv.ids[i])).ToList();
}
