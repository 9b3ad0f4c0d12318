/*
 * Serializable player data that roulette stores as JSON, with per-item arrays sized by
 * CaseOpen.size. It also defines scins, which pairs a sprite with a coin value, and scinsscript,
 * which groups scins arrays into six named lists.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class save 
{
    public int weaponCount;

    public double cash;
    /// <summary>
    /// Parallel arrays indexed by the same slot, each CaseOpen.size long.
    /// </summary>
    public int[] ids = new int[CaseOpen.size];
    public int[] currentCase = new int[CaseOpen.size];
    public string[] weapon = new string[CaseOpen.size];
    public double[] coins = new double[CaseOpen.size];
    public int Ava;
    public int sloot;
    public bool rate=true;
    public bool NO;
}

[System.Serializable]
public class scins
{

    public Sprite wepon;
    public double  coins;
}
[System.Serializable]
public  class scinsscript
{
    public scins[] gray;
    public scins[] green;
    public scins[] blue;
    public scins[] perpl;
    public scins[] pink;
    public scins[] red;
}
