/*
 * Runs a coin-flip wager. Spawndrop rolls five prize lots from the CaseOpen skin tables, and
 * RandCoins turns each lot's total into a coin range. Clicking an inventory panel sets chek, and
 * Update then moves that item into the bet through acceptSell, adding its coins to fullCoins. The
 * start button unlocks once fullCoins fits the selected lot's range and a side is chosen.
 * playgames settles the flip, and win or lose writes sv back to the "inv" PlayerPrefs key before
 * loading scene 3; win also restores the bet items and adds the lot's items.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class Coinflip : MonoBehaviour
{
    /// <summary>
    /// Inventory position of the clicked item, taken from its WID id.
    /// </summary>
    public int itemforSell;

    public double itemforCoins;

    /// <summary>
    /// Bet items in the order they were added, indexed by number; win copies them back into the
    /// save.
    /// </summary>
    public int[] ids = new int[10];
    public int[] currentCase = new int[10];
    public string[] wepon = new string[10];
    public double[] coinssave = new double[10];

    public GameObject[] gw;
    public save sv;
    public CaseOpen cs;
    public Text[] coins;
    public Text[] item;
    public Text[] randcoin;
    /// <summary>
    /// Coin total per lot, summed by Spawndrop; RandCoins derives mincoins and maxcoins from it.
    /// </summary>
    public double[] randcoins;
    public double[] maxcoins;
    public double[] mincoins;

    public Image Ava;
    public GameObject no;
    public Sprite[] rAva;

    public Image[] oneimage;
    public Image[] twoImage;
    public Image[] threeImage;
    public Image[] fourImage;
    public Image[] fiveImage;

    public GameObject[] ScinPanel;
    /// <summary>
    /// Selected lot index, set by Game.
    /// </summary>
    public static int scins;

    public bool dark;
    public bool Red;

    /// <summary>
    /// Item counts per lot, drawn in Spawndrop: 1–3 for the first four lots, 1–2 for the fifth.
    /// </summary>
    public static int one;
    public static int two;
    public static int three;
    public static int four;
    public static int five;

    public Image[] AddImage;

    public Image CurentImage;
    public GameObject startImage;

    private Image[] InvImage;
    private GameObject inst;
    public GameObject InvPanel;

    public bool chek;
    public Sprite defoltSprate;
    /// <summary>
    /// Count of items added to the bet; also the next slot in AddImage and the bet arrays.
    /// </summary>
    public int number;

    public Text numberText;

    /// <summary>
    /// Summed coin value of the bet.
    /// </summary>
    public double fullCoins;
    public Text FullCoinsText;

    public GameObject FullInvFlip;
    private bool StarteBool = true;

    public Image[] AvaImage;
    public GameObject[] GamesImage;
    public Button starte;

    private bool AdsBool = true;

    public GameObject winlose;
    public Text winorlose;

    private static int AdsClic;

    private List<Sprite> ava;

    private InterstitialAd interstitial;

    /// <summary>
    /// Per lot, CC holds the case index into cs.ss, CO the skin index and CR the coin value. CC4,
    /// CO4 and CR4 serve the fifth lot, with Coo holding a red skin index and RR the pink/red
    /// choice.
    /// </summary>
    public static int[] CC = new int[4];
    public static int[] CO = new int[4];
    public static int[] CC1 = new int[4];
    public static int[] CO1 = new int[4];
    public static int[] CC2 = new int[4];
    public static int[] CO2 = new int[4];
    public static int[] CC3 = new int[4];
    public static int[] CO3 = new int[4];
    public static int[] CC4 = new int[3];
    public static int[] CO4 = new int[3];
    public static int[] Coo = new int[3];
    public static int[] RR = new int[3];
    public static double[] CR = new double[4];
    public static double[]CR1 = new double[4];
    public static double[]CR2 = new double[4];
    public static double[]CR3 = new double[4];
    public static double[]CR4 = new double[3];
    private void Start()
    {
        // Kept off until Update finds the bet inside the selected lot's range.
        starte.interactable = false;
        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
        sv = new save();
        // Same load-or-create of the "inv" save as in CaseOpen.Start, so Spawndrop can read
        // sv.Ava.
        if (!PlayerPrefs.HasKey("inv"))
        {
            string json = JsonUtility.ToJson(sv);
            PlayerPrefs.SetString("inv", json);
            PlayerPrefs.Save();
        }

        sv = JsonUtility.FromJson<save>(PlayerPrefs.GetString("inv"));
        Spawndrop();
    }
    private void Update()
    {
        if (chek)
        {
            // Slots 0 through 8 are filled here; once number passes 8, the full panel appears
            // instead. chek is cleared either way, so each click is handled once.
            if (number <= 8)
            {
                AddImage[number].sprite = CurentImage.sprite;
                // The bet keeps its own copy from the save before acceptSell shifts that entry
                // out.
                ids[number] = sv.ids[itemforSell];
                coinssave[number] = itemforCoins;
                currentCase[number] = sv.currentCase[itemforSell];
                wepon[number] = sv.weapon[itemforSell];
                acceptSell();
            }
            else
            {
                FullInvFlip.SetActive(true);
            }
            chek = false;

        }
        // The fitter is on above 9 slots and off below 9; at exactly 9 it keeps its last state.
        if(sv.sloot > 9)
        {
            InvPanel.GetComponent<ContentSizeFitter>().enabled = true;
            
        }
        // StarteBool makes the unlock happen once per scene load. With a side chosen and fullCoins
        // inside [mincoins, maxcoins] of lot scins, the start button turns interactable and
        // nothing here turns it off.
        if (fullCoins >= mincoins[scins] && fullCoins <= maxcoins[scins] && StarteBool)
        {
            if (dark)
            {
                starte.interactable = true;
                StarteBool = false;
            }
            else if (Red)
            {
                starte.interactable = true;
                StarteBool = false;
            }
        }
        if(sv.sloot < 9)
        {
            InvPanel.GetComponent<ContentSizeFitter>().enabled = false;
        }
    }
    public void Spawndrop()
    {
        // Integer Random.Range excludes the maximum, so lots 0–3 get 1 to 3 items and lot 4 gets 1
        // or 2, which fits the 4- and 3-long static arrays.
        one = UnityEngine.Random.Range(1, 4);
        item[0].text = one.ToString() + " item";
        two = UnityEngine.Random.Range(1, 4);
        item[1].text = two.ToString() + " item";
        three = UnityEngine.Random.Range(1, 4);
        item[2].text = three.ToString() + " item";
        four = UnityEngine.Random.Range(1, 4);
        item[3].text = four.ToString() + " item";
        five = UnityEngine.Random.Range(1, 3);
        item[4].text = five.ToString() + " item";

        for (int i = 0; i < one; i++)
        {
            // Each item picks a random case, then a random skin in that case's tier array; its
            // coins are added to randcoins for the lot.
            CC[i] = Random.Range(0, cs.ss.Length);
            CO[i] =  Random.Range(0, cs.ss[CC[i]].gray.Length);
            oneimage[i].sprite = cs.ss[CC[i]].gray[CO[i]].wepon;
            CR[i] = cs.ss[CC[i]].gray[CO[i]].coins;
            randcoins[0] += CR[i];
        }
        for (int i = 0; i < two; i++)
        {
            CC1[i] = Random.Range(0, cs.ss.Length);
            CO1[i] = Random.Range(0, cs.ss[CC1[i]].green.Length);
            twoImage[i].sprite = cs.ss[CC1[i]].green[CO1[i]].wepon;
            CR1[i] = cs.ss[CC1[i]].green[CO1[i]].coins;
            randcoins[1] += CR1[i];
        }
        for (int i = 0; i < three; i++)
        {
            CC2[i] = Random.Range(0, cs.ss.Length);
            CO2[i] = Random.Range(0, cs.ss[CC2[i]].blue.Length);
            threeImage[i].sprite = cs.ss[CC2[i]].blue[CO2[i]].wepon;
            CR2[i] = cs.ss[CC2[i]].blue[CO2[i]].coins;
            randcoins[2] += CR2[i];
        }
        for (int i = 0; i < four; i++)
        {
            CC3[i] = Random.Range(0, cs.ss.Length);
            CO3[i] = Random.Range(0, cs.ss[CC3[i]].perpl.Length);
            fourImage[i].sprite = cs.ss[CC3[i]].perpl[CO3[i]].wepon;
            CR3[i] = cs.ss[CC3[i]].perpl[CO3[i]].coins;
            randcoins[3] += CR3[i];
        }
        for (int i = 0; i < five; i++)
        {
            CC4[i] = Random.Range(0, cs.ss.Length);
            CO4[i] = Random.Range(0, cs.ss[CC4[i]].pink.Length);
            Coo[i] = Random.Range(0, cs.ss[CC4[i]].red.Length);
            RR[i] = Random.Range(0, 1);
            // For lot 4, RR[i] chooses between the pink skin at CO4 and the red skin at Coo.
            if(RR[i] == 0)
            {
                fiveImage[i].sprite = cs.ss[CC4[i]].pink[CO4[i]].wepon;
                CR4[i] = cs.ss[CC4[i]].pink[CO4[i]].coins;
                randcoins[4] += CR4[i];
            }
            else
            {
                fiveImage[i].sprite = cs.ss[CC4[i]].red[Coo[i]].wepon;
                CR4[i] = cs.ss[CC4[i]].red[Coo[i]].coins;
                randcoins[4] += CR4[i];
            }
        }

        // The player's avatar sv.Ava is removed first, then each opponent image draws without
        // replacement, so all differ from one another and from the player. rAva needs at least
        // AvaImage.Length + 1 entries.
        ava = new List<Sprite>(rAva);
        ava.RemoveAt(sv.Ava);
        for (int i = 0; i < AvaImage.Length; i++)
        {
            int pick = Random.Range(0, ava.Count);
            AvaImage[i].sprite = ava[pick];
            ava.RemoveAt(pick);
        }
        RandCoins();
    }
    /// <summary>
    /// Selects lot pot; the opponent image shares its index with the lot.
    /// </summary>
    public void Game(int pot)
    {
        scins = pot;
        no.GetComponent<Image>().sprite = AvaImage[scins].sprite;
        Ava.sprite = rAva[sv.Ava];
    }
    void acceptSell()
    {
        // slots is indexed by WID id, which loadInventory sets to each panel's position, so every
        // id must be below gw.Length.
        WID[] slots = new WID[gw.Length];
        for (int i = 0; i < gw.Length; i++)
        {
            slots[gw[i].GetComponent<WID>().id] = gw[i].GetComponent<WID>();
        }
        // Entries after the sold one move down by one and the last loaded slot is cleared; panels
        // keep their ids, so only their contents shift. With weaponCount and fullInvInt both 4 and
        // itemforSell 1, slot 1 takes 2, slot 2 takes 3, and slot 3 is emptied.
        for (int i = 0; i < sv.weaponCount; i++)
        {
            
            if(i == CaseOpen.fullInvInt - 1)
            {
                sv.ids[i] = 0;
                sv.currentCase[i] = 0;
                sv.weapon[i] = null;
                sv.coins[i] = 0;
                InvImage[i].sprite = defoltSprate;
                slots[i].coins = 0;
            }
            else if (i >= itemforSell)
            {
                sv.ids[i] = sv.ids[i + 1];
                sv.currentCase[i] = sv.currentCase[i + 1];
                sv.weapon[i] = sv.weapon[i + 1];
                sv.coins[i] = sv.coins[i + 1];
                InvImage[i].sprite = InvImage[i + 1].sprite;
                slots[i].coins = slots[i + 1].coins;
            }
        }
        // sv is not written here; lose saves it with the item gone, while win puts the bet items
        // back.
        fullCoins += itemforCoins;
        FullCoinsText.text = fullCoins.ToString();
        number++;
        numberText.text = number.ToString() + "/8";
        sv.weaponCount--;
        sv.sloot--;
        

    }
    public void Inventory()
    {
        // loadInventory runs first, so panels it spawns already exist when tagged objects are
        // gathered into gw.
        loadInventory();
        gw = GameObject.FindGameObjectsWithTag("Weapon");
    }
    void loadInventory()
    {
        // fullInvInt records how many slots were built, for use by acceptSell.
        CaseOpen.fullInvInt = sv.sloot;
        InvImage = new Image[CaseOpen.fullInvInt];
        for (int i = 0; i < CaseOpen.fullInvInt; i++)
        {
            inst = Instantiate(startImage, new Vector2(0, 0), Quaternion.identity);
            Image img = inst.GetComponent<Image>();
            double coinsGame = 0;
            // The saved tier string picks the skin array of case currentCase[i]; null or any other
            // string leaves the template sprite and 0 coins.
            switch (sv.weapon[i])
            {
                case "gray":
                    img.sprite = cs.ss[sv.currentCase[i]].gray[sv.ids[i]].wepon;
                    coinsGame = cs.ss[sv.currentCase[i]].gray[sv.ids[i]].coins;
                    break;
                case "green":
                    img.sprite = cs.ss[sv.currentCase[i]].green[sv.ids[i]].wepon;
                    coinsGame = cs.ss[sv.currentCase[i]].green[sv.ids[i]].coins;
                    break;
                case "blue":
                    img.sprite = cs.ss[sv.currentCase[i]].blue[sv.ids[i]].wepon;
                    coinsGame = cs.ss[sv.currentCase[i]].blue[sv.ids[i]].coins;
                    break;
                case "perpl":
                    img.sprite = cs.ss[sv.currentCase[i]].perpl[sv.ids[i]].wepon;
                    coinsGame = cs.ss[sv.currentCase[i]].perpl[sv.ids[i]].coins;
                    break;
                case "pink":
                    img.sprite = cs.ss[sv.currentCase[i]].pink[sv.ids[i]].wepon;
                    coinsGame = cs.ss[sv.currentCase[i]].pink[sv.ids[i]].coins;
                    break;
                case "red":
                    img.sprite = cs.ss[sv.currentCase[i]].red[sv.ids[i]].wepon;
                    coinsGame = cs.ss[sv.currentCase[i]].red[sv.ids[i]].coins;
                    break;
                default:
                    break;
            }

            // id is the slot position, which CoinFlipPanel passes back as itemforSell.
            inst.GetComponent<WID>().id = i;
            inst.GetComponent<WID>().coins = coinsGame;
            inst.transform.parent = InvPanel.transform;
            inst.transform.localScale = new Vector2(1, 1);
            InvImage[i] = inst.GetComponent<Image>();
        }
    }

    public void playgames()
    {
        int flipCount = Random.Range(30, 80);
        bool darkUp = dark;
        bool redUp = Red;
        AdsClic++;
        // AdsClic is static, so every third play across scene loads requests an interstitial and
        // clears AdsBool, which makes both result branches call ShowAds.
        if (AdsClic % 3 == 0)
        {
            string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
            interstitial = new InterstitialAd(adUnitId);
            AdRequest request = new AdRequest.Builder()
.AddExtra("max_ad_content_rating", "T")
.Build();
            interstitial.LoadAd(request);
            AdsBool = false;
        }

        // All flips run in one frame, so only the last draw counts: an even number from 0–99 (50
        // of 100) shows dark, an odd one red.
        for (int i = 0; i < flipCount; i++)
        {
            int flip = UnityEngine.Random.Range(0, 100);
            if (flip % 2 == 0)
            {
                GamesImage[0].SetActive(true);
                GamesImage[1].SetActive(false);
                redUp = false;
                darkUp = true;
            }
            else
            {
                GamesImage[1].SetActive(true);
                GamesImage[0].SetActive(false);
                darkUp = false;
                redUp = true;
            }
        }
        // A win needs the last face to match the side set by betcoinflip.
        if (darkUp == dark && redUp == Red)
        {

            if (!AdsBool)
            {
                StartCoroutine(ShowAds());

            }
            StartCoroutine(win());
        }
        else
        {
            if (!AdsBool)
            {
                StartCoroutine(ShowAds());
            }
            StartCoroutine(lose());
        }
    }

    /// <summary>
    /// Opens the panel for lot scins.
    /// </summary>
    public void SP()
    {
        ScinPanel[scins].SetActive(true);
    }

    public void RandCoins()
    {
        for (int i = 0; i < randcoin.Length; i++)
        {
            randcoin[i].text = randcoins[i].ToString();
            // The range runs from 40% under to 10% over the lot total: 200 gives 120 to 220, shown
            // as "120-220".
            mincoins[i] = (randcoins[i] - ((randcoins[i]/ 100) * 40));
            maxcoins[i] = (randcoins[i] + ((randcoins[i] / 100) * 10));
            coins[i].text = mincoins[i].ToString() + "-" + maxcoins[i].ToString();
        }
    }

    IEnumerator win()
    {
        winlose.SetActive(true);
        winorlose.text = "YOU WIN";
        winorlose.color = new Color(1, 0, 0);
        yield return new WaitForSeconds(1);
        // LoadScene completes on a later frame, so the writes below still run in this one.
        SceneManager.LoadScene(3);
        // Bet items are appended first at sv.weaponCount, then the items of lot scins, with the
        // JSON rewritten after each one.
        for (int i = 0; i < number; i++)
        {
            sv.sloot++;
            sv.ids[sv.weaponCount] = ids[i];
            sv.currentCase[sv.weaponCount] = currentCase[i];
            sv.weapon[sv.weaponCount] = wepon[i];
            sv.coins[sv.weaponCount] = coinssave[i];
            sv.weaponCount++;
            string json = JsonUtility.ToJson(sv);
            PlayerPrefs.SetString("inv", json);
        }
        if (scins == 0)
        {
            for (int i = 0; i < one; i++)
            {
                sv.sloot++;
                sv.ids[sv.weaponCount] = CO[i];
                sv.currentCase[sv.weaponCount] = CC[i];
                sv.weapon[sv.weaponCount] = "gray";
                sv.coins[sv.weaponCount] = CR[i];
                sv.weaponCount++;
                string json = JsonUtility.ToJson(sv);
                PlayerPrefs.SetString("inv", json);
            }
        }
        if (scins == 1)
        {
            for (int i = 0; i < two; i++)
            {
                sv.sloot++;
                sv.ids[sv.weaponCount] = CO1[i];
                sv.currentCase[sv.weaponCount] = CC1[i];
                sv.weapon[sv.weaponCount] = "green";
                sv.coins[sv.weaponCount] = CR1[i];
                sv.weaponCount++;
                string json = JsonUtility.ToJson(sv);
                PlayerPrefs.SetString("inv", json);
            }
        }
        if (scins == 2)
        {
            for (int i = 0; i < three; i++)
            {
                sv.sloot++;
                sv.ids[sv.weaponCount] = CO2[i];
                sv.currentCase[sv.weaponCount] = CC2[i];
                sv.weapon[sv.weaponCount] = "blue";
                sv.coins[sv.weaponCount] = CR2[i];
                sv.weaponCount++;
                string json = JsonUtility.ToJson(sv);
                PlayerPrefs.SetString("inv", json);
            }
        }
        if (scins == 3)
        {
            for (int i = 0; i < four; i++)
            {
                sv.sloot++;
                sv.ids[sv.weaponCount] = CO3[i];
                sv.currentCase[sv.weaponCount] = CC3[i];
                sv.weapon[sv.weaponCount] = "perpl";
                sv.coins[sv.weaponCount] = CR3[i];
                sv.weaponCount++;
                string json = JsonUtility.ToJson(sv);
                PlayerPrefs.SetString("inv", json);
            }
        }
        if (scins == 4)
        {
            for (int i = 0; i < five; i++)
            {
                sv.sloot++;
                sv.ids[sv.weaponCount] = CO4[i];
                if (RR[i] == 0)
                {
                    sv.currentCase[sv.weaponCount] = CC4[i];
                    sv.weapon[sv.weaponCount] = "pink";
                }
                else
                {
                    sv.currentCase[sv.weaponCount] = Coo[i];
                    sv.weapon[sv.weaponCount] = "red";
                }
                sv.coins[sv.weaponCount] = CR4[i];
                sv.weaponCount++;
                string json = JsonUtility.ToJson(sv);
                PlayerPrefs.SetString("inv", json);
            }
        }
    }
    IEnumerator lose()
    {
        // The save already lacks the bet items removed by acceptSell, so storing it here leaves
        // them gone.
        string json = JsonUtility.ToJson(sv);
        PlayerPrefs.SetString("inv", json);

        winlose.SetActive(true);
        winorlose.text = "YOU LOSE";
        winorlose.color = new Color(0, 1, 0);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(3);
        yield break;
    }
    IEnumerator ShowAds()
    {
        // Shows only when IsLoaded reports the ad ready; otherwise the coroutine ends without
        // showing anything.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        yield break;
    }
    /// <summary>
    /// 0 bets dark and any other value red; exactly one flag is set afterwards.
    /// </summary>
    public void betcoinflip(int bet)
    {
        if (bet == 0)//dark
        {
            dark = true;
            Red = false;
        }
        else
        {
            Red = true;
            dark = false;
        }
    }
}
