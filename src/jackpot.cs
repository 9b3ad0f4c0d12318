/*
 * Runs a jackpot round: the player stakes up to 10 inventory items, a strip of 50 avatars scrolls
 * and slows, and the avatar hit by a raycast decides a win or a loss. Update turns a raised chek
 * into a stake through acceptSell, enables the start button, and once calls SpawnI to roll filler
 * items for the chosen level. startee shows a video on every third start, then spawn builds the
 * strip with a win chance of winprocente. win appends the staked items and the fillers to the
 * save, while lose only writes it. Inventory must run before any stake, since acceptSell reads gw
 * and InvImage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class jackpot : MonoBehaviour
{
    /// <summary>
    /// Index in the save arrays of the clicked item, set by JackImage.
    /// </summary>
    public int itemforSell = 0;
    public double itemforCoins = 0;
    public CaseOpen cs;
    public save sv;
    /// <summary>
    /// Count of staked items; Update stakes only while it is below 10.
    /// </summary>
    public int number;
    public Text numberText;
    /// <summary>
    /// Sum of the staked items' prices, which SpawnItem divides by onepn to get the win percent.
    /// </summary>
    public double jackcash = 0;
    public Text cashText;
    public double totalcoins;
    public Image[] jImage;
    public bool start = true;
    /// <summary>
    /// Horizontal speed read by JacpotSpeed; it starts at -20, and Update eases it toward 0 once a
    /// round starts.
    /// </summary>
    public float sped = -20f;
    public GameObject RandomAva;
    public GameObject scrolPanel;
    public GameObject SpawnImage;
    public GameObject ItemPanel;
    public Sprite[] AvaSprite;
    /// <summary>
    /// Rarity level 0–4 set by level(); SpawnI and win both branch on it, so they must see the same
    /// value.
    /// </summary>
    int chosenLevel = 0;
    public int onepn = 2;
    /// <summary>
    /// Stake arrays, one entry per staked item, sized to the 10-item limit.
    /// </summary>
    public int[] ids = new int[10];
    public int[] currentCase = new int[10];
    public string[] wepon = new string[10];
    public double[] coins = new double[10];
    // количество IDsh - 'ок
    public static int[] CC = new int[50], CO = new int[50];
    /// <summary>
    /// Static per-level roll results, with one entry per filler place: CC1..CC4 hold case indices
    /// and CO1..CO4 item ids for levels 1–4. For level 4, Coo holds the red id and RR the pink or
    /// red choice.
    /// </summary>
    private static int[] CC1 = new int[50], CO1 = new int[50],
        CC2 = new int[50], CO2 = new int[50], CC3 = new int[50], CO3 = new int[50],
        CC4 = new int[50], CO4 = new int[50], Coo = new int[50], RR = new int[50];
    public float vrl;
    /// <summary>
    /// Filler prices for levels 0–4, filled by SpawnI alongside the index arrays.
    /// </summary>
    private static double[] CR = new double[50], CR1 = new double[50], CR2 = new double[50], CR3 = new double[50],
        CR4 = new double[50];
    /// <summary>
    /// fillerCount is how many random places are filled, 50 minus the number staked; win reads it to
    /// pay those items out.
    /// </summary>
    public static int fillerCount;
    //инвентарь
    public GameObject startImage;
    Image[] InvImage;
    GameObject inst;
    GameObject[] gw;
    public GameObject InvPanel;
    public Button starte;
    public Sprite defoltSprate;
    //speen bool
    bool StarteBool = true;
    /// <summary>
    /// StarteBool and SpawnBool make the button enable and the SpawnI call happen once each per
    /// scene.
    /// </summary>
    bool SpawnBool = true;
    //сесия
    public bool chek = false;
    public Image CurentImage;
    //full inv
    public GameObject FullInvAdd;
    //item panel
    public GameObject IPanel;
    //Item text
    public Text ItemText;
    //win/lose text
    public GameObject winlose;
    public Text winorlose;
    //реклама
    private string gameId = "UNITY_ADS_GAME_ID";
    /// <summary>
    /// Static, so the start count carries across scene loads; startee shows a video when it reaches
    /// a multiple of 3.
    /// </summary>
    private static int AdsClic = 0;
    List<Sprite> ava;
    //winpprecent
    public Text winprocent;
    /// <summary>
    /// Win chance in percent, compared against a roll of 0–99 in spawn.
    /// </summary>
    public double winprocente = 0;
    // Start is called before the first frame update
    void Start()
    {
        // The start button stays disabled until Update sees at least one staked item.
        starte.interactable = false;
        sv = new save();
        if (!PlayerPrefs.HasKey("inv"))
        {
            string json = JsonUtility.ToJson(sv);
            PlayerPrefs.SetString("inv", json);
            PlayerPrefs.Save();
        }
        sv = JsonUtility.FromJson<save>(PlayerPrefs.GetString("inv"));
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // start is false from the spawn until the strip stops; the strip slows toward a stop each
        // frame.
        if (!start)
        {
            // A new deceleration between 2 and 3.5 per second is drawn every frame, so the
            // stopping point varies between rounds.
            vrl = Random.Range(2f, 3.5f);
            sped = Mathf.MoveTowards(sped, 0.0f, (vrl) * Time.deltaTime);
            // The ray starts at (0, -1) and points up, so it hits whichever strip element crosses
            // x = 0.
            RaycastHit2D hitInfo = Physics2D.Raycast(Vector2.down, Vector2.up);
            if (hitInfo.collider != null)
            {
                // MoveTowards clamps at its target, so speed reaches exactly 0 and this comparison
                // does fire.
                if (sped == 0.0f)
                {
                    int id = hitInfo.collider.GetComponent<WID>().id;
                    // spawn gives the player's own avatar id 1 and every other avatar id 2;
                    // setting start true ends this block so the result coroutine starts once.
                    if (id == 1 && id > 0)
                    {
                        StartCoroutine(win());
                    }
                    else if (id != 1 && id > 0)
                    {
                        StartCoroutine(lose());
                    }
                    start = true;
                }
            }
        }
        //изменение вьюпорта в инвенторе
        if (sv.sloot > 9)
        {
            InvPanel.GetComponent<ContentSizeFitter>().enabled = true;
        }

        // The clicked item's sprite goes to the next jImage, and its save data is copied into the
        // stake arrays before acceptSell removes it from the inventory. At 10 staked, the full
        // panel shows instead; chek is cleared either way, so one click stakes at most once.
        if (chek)
        {
            if (number < 10)
            {
                jImage[number].sprite = CurentImage.sprite;
                ids[number] = sv.ids[itemforSell];
                coins[number] = itemforCoins;
                currentCase[number] = sv.currentCase[itemforSell];
                wepon[number] = sv.weapon[itemforSell];
                acceptSell();
            }
            else
            {
                FullInvAdd.SetActive(true);
            }
            chek = false;
        }

        if (number > 0 && StarteBool)
        {
            starte.interactable = true;
            StarteBool = false;
        }
        // Fillers are rolled once, after the first stake and only while IPanel is hidden.
        if (number > 0 && !IPanel.activeSelf && SpawnBool)
        {
            //metot spawn предметов в панельку игрока
            SpawnI();
            SpawnBool = false;
        }
        // As with the > 9 check, exactly 9 slots leaves the fitter unchanged.
        if (sv.sloot < 9)
        {
            InvPanel.GetComponent<ContentSizeFitter>().enabled = false;
        }
    }

    //adsss
    void ShowVideo()
    {
        var options = new ShowOptions { resultCallback = HandleShowResultRewarded };
        Advertisement.Show("video", options);
    }
    /// <summary>
    /// All three outcomes reopen the strip and spawn, so the round goes ahead whether the video
    /// finished, was skipped or failed.
    /// </summary>
    void HandleShowResultRewarded(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            scrolPanel.SetActive(true);
            spawn();
        }
        else if (result == ShowResult.Skipped)
        {
            scrolPanel.SetActive(true);
            spawn();
        }
        else if (result == ShowResult.Failed)
        {
            scrolPanel.SetActive(true);
            spawn();
        }
    }
    /// <summary>
    /// Removes the staked item by shifting entries from itemforSell down one place; the entry at
    /// fullInvInt - 1 is cleared instead, since it has no successor. Right after loadInventory,
    /// fullInvInt equals weaponCount: with weaponCount 4 and itemforSell 1, indices 1 and 2 take 2
    /// and 3, and index 3 is cleared.
    /// </summary>
    void acceptSell()
    {
        WID[] slots = new WID[gw.Length];
        //массив вещей из инвентотя
        for (int i = 0; i < gw.Length; i++)
        {
            // The tag search returns slots in no set order, so they are placed by WID id so that
            // prices shift along with the sprites.
            slots[gw[i].GetComponent<WID>().id] = gw[i].GetComponent<WID>();
        }
        for (int i = 0; i < sv.weaponCount; i++)
        {
            //запись в вещи последнего предмета защита от говнокода
            if (i == (CaseOpen.fullInvInt - 1))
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
        // The price joins the jackpot total and the stake counter rises; slot and item counts fall
        // because the item now sits in the stake arrays.
        jackcash += itemforCoins;
        cashText.text = jackcash.ToString();
        number++;
        numberText.text = number.ToString() + "/10";
        sv.weaponCount--;
        sv.sloot--;
    }
    /// <summary>
    /// On starts 3, 6 and so on, the strip is hidden and a video is shown, whose callback then
    /// calls spawn; other starts call spawn directly.
    /// </summary>
    public void startee()
    {
        AdsClic += 1;

        if ((AdsClic % 3) == 0)
        {
            scrolPanel.SetActive(false);
            ShowVideo();
        }
        else
        {
            spawn();
        }
    }
    void loadInventory()
    {
        // Unlike the menu inventory, the slot count here is weaponCount, and fullInvInt follows
        // it, which acceptSell relies on.
        CaseOpen.fullInvInt = sv.weaponCount;
        InvImage = new Image[CaseOpen.fullInvInt];
        for (int i = 0; i < CaseOpen.fullInvInt; i++)
        {
            inst = Instantiate(startImage, new Vector2(0, 0), Quaternion.identity);
            Image img = inst.GetComponent<Image>();
            double cns=0;
            switch (sv.weapon[i])
            {
                case "gray":
                    img.sprite = cs.ss[sv.currentCase[i]].gray[sv.ids[i]].wepon;
                    cns = cs.ss[sv.currentCase[i]].gray[sv.ids[i]].coins;
                    break;
                case "green":
                    img.sprite = cs.ss[sv.currentCase[i]].green[sv.ids[i]].wepon;
                    cns = cs.ss[sv.currentCase[i]].green[sv.ids[i]].coins;
                    break;
                case "blue":
                    img.sprite = cs.ss[sv.currentCase[i]].blue[sv.ids[i]].wepon;
                    cns = cs.ss[sv.currentCase[i]].blue[sv.ids[i]].coins;
                    break;
                case "perpl":
                    img.sprite = cs.ss[sv.currentCase[i]].perpl[sv.ids[i]].wepon;
                    cns = cs.ss[sv.currentCase[i]].perpl[sv.ids[i]].coins;
                    break;
                case "pink":
                    img.sprite = cs.ss[sv.currentCase[i]].pink[sv.ids[i]].wepon;
                    cns = cs.ss[sv.currentCase[i]].pink[sv.ids[i]].coins;
                    break;
                case "red":
                    img.sprite = cs.ss[sv.currentCase[i]].red[sv.ids[i]].wepon;
                    cns = cs.ss[sv.currentCase[i]].red[sv.ids[i]].coins;
                    break;
            }
            inst.GetComponent<WID>().id = i;
            inst.GetComponent<WID>().coins = cns;
            inst.transform.SetParent(InvPanel.transform);
            inst.transform.localScale = new Vector2(1f, 1f);
            InvImage[i] = img;
        }
    }

    /// <summary>
    /// A win gives back every staked item, then the fillerCount random filler items of the chosen
    /// level, appending each at index weaponCount.
    /// </summary>
    IEnumerator win()
    {
        // The scene load takes effect later, and this coroutine never yields before its end, so
        // all the appends below still run.
        winlose.SetActive(true);
        winorlose.text = "YOU WIN";
        winorlose.color = new Color(1f, 0f, 0f);
        SceneManager.LoadScene(5);
        for (int i = 0; i < number; i++)
        {
            sv.sloot++;

            // Each staked item is appended at index weaponCount, and the whole save is rewritten
            // after every append.
            sv.ids[sv.weaponCount] = ids[i];
            sv.currentCase[sv.weaponCount] = currentCase[i];
            sv.weapon[sv.weaponCount] = wepon[i];
            sv.coins[sv.weaponCount] = coins[i];
            sv.weaponCount += 1;
            string json = JsonUtility.ToJson(sv);
            PlayerPrefs.SetString("inv", json);
        }
        // chosenLevel picks the rarity of the filler items; its arrays were filled by SpawnI for the
        // same level.
        if (chosenLevel==0)
        {
            // Level 0 fillers are appended as "gray" with the case, id and price that SpawnI
            // rolled for the same place.
            for(int i=0; i<fillerCount; i++)
            {
                sv.sloot++;
                sv.ids[sv.weaponCount] = CO[i];
                sv.currentCase[sv.weaponCount] = CC[i];
                sv.weapon[sv.weaponCount] = "gray";
                sv.coins[sv.weaponCount] = CR[i];
                sv.weaponCount += 1;
                string json = JsonUtility.ToJson(sv);
                PlayerPrefs.SetString("inv", json);
            }
        }
        if (chosenLevel == 1)
        {
            for (int i = 0; i < fillerCount; i++)
            {
                sv.sloot++;
                sv.ids[sv.weaponCount] = CO1[i];
                sv.currentCase[sv.weaponCount] = CC1[i];
                sv.weapon[sv.weaponCount] = "green";
                sv.coins[sv.weaponCount] = CR1[i];
                sv.weaponCount += 1;
                string json = JsonUtility.ToJson(sv);
                PlayerPrefs.SetString("inv", json);
            }
        }
        if (chosenLevel == 2)
        {
            for (int i = 0; i < fillerCount; i++)
            {
                sv.sloot++;
                sv.ids[sv.weaponCount] = CO2[i];
                sv.currentCase[sv.weaponCount] = CC2[i];
                sv.weapon[sv.weaponCount] = "blue";
                sv.coins[sv.weaponCount] = CR2[i];
                sv.weaponCount += 1;
                string json = JsonUtility.ToJson(sv);
                PlayerPrefs.SetString("inv", json);
            }
        }
        if (chosenLevel == 3)
        {
            for (int i = 0; i < fillerCount; i++)
            {
                sv.sloot++;
                sv.ids[sv.weaponCount] = CO3[i];
                sv.currentCase[sv.weaponCount] = CC3[i];
                sv.weapon[sv.weaponCount] = "perpl";
                sv.coins[sv.weaponCount] = CR3[i];
                sv.weaponCount += 1;
                string json = JsonUtility.ToJson(sv);
                PlayerPrefs.SetString("inv", json);
            }
        }
        if (chosenLevel == 4)
        {
            for (int i = 0; i < fillerCount; i++)
            {
                sv.sloot++;
                sv.ids[sv.weaponCount] = CO4[i];
                // Level 4 reads RR to repeat SpawnI's choice: 0 keeps the CO4 id as "pink",
                // otherwise the Coo id is used as "red".
                if (RR[i] == 0)
                {
                    sv.currentCase[sv.weaponCount] = CC4[i];
                    sv.weapon[sv.weaponCount] = "pink";
                }
                else
                {
                    sv.currentCase[sv.weaponCount] = CC4[i];
                    sv.ids[sv.weaponCount] = Coo[i];
                    sv.weapon[sv.weaponCount] = "red";
                }
                sv.coins[sv.weaponCount] = CR4[i];
                sv.weaponCount += 1;
                string json = JsonUtility.ToJson(sv);
                PlayerPrefs.SetString("inv", json);
            }
        }
        yield break;
    }

    IEnumerator lose()
    {
        // Writing sv persists the loss, since acceptSell already removed the staked items from the
        // save object.
        string json = JsonUtility.ToJson(sv);
        PlayerPrefs.SetString("inv", json);
        winlose.SetActive(true);
        winorlose.text = "YOU LOSE";
        winorlose.color = new Color(0f, 1f, 0f);
        // The result text stays up for one second before scene 5 loads.
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(5);
        yield break;
    }
    //lvlrandom
    public void level(int lvl)
    {
        // Levels 0–4 map onepn to 2, 7, 10, 15 and 25; any other value changes chosenLevel but
        // leaves onepn. At level 1, 14 staked coins give 14 / 7 = 2 percent.
        chosenLevel = lvl;
        if (lvl == 0)
        {
            onepn = 2;
        }
        else if (lvl == 1)
        {
            onepn = 7;
        }
        else if (lvl == 2)
        {
            onepn = 10;
        }
        else if (lvl == 3)
        {
            onepn = 15;
        }
        else if (lvl == 4)
        {
            onepn = 25;
        }
    }
    //метод, загружающий инвентарь и массив
    public void Inventory()
    {
        // Must run before a stake: it builds InvImage and then gathers the tagged slots into gw.
        loadInventory();
        gw = GameObject.FindGameObjectsWithTag("Weapon");
    }

    //метод шакально-шагающих квадратов
    public void spawn()
    {
        // Clearing start makes Update begin slowing the strip and watching for its stop.
        start = false;
        ava = new List<Sprite>(AvaSprite);
        // The player's avatar is removed first, then the first sprite, unless it was the player's.
        ava.RemoveAt(sv.Ava);
        ava.Remove(AvaSprite[0]);
        for (int i = 0; i < 50; i++)
        {
            // r is 0–99 and is drawn anew for each of the 50 places: winprocente 2 passes r 0, 1
            // and 2, about 3 in 100, and even 0 still passes r 0.
            int r = Random.Range(0, 100);
            int pick = Random.Range(0, ava.Count);
            int avatarId;
            //для выигрыша
            if (r <= winprocente)
            {
                // The template's sprite is changed before Instantiate, so each copy carries the
                // sprite chosen for its place.
                RandomAva.GetComponent<Image>().sprite = AvaSprite[sv.Ava];
                avatarId = 1;
            }
            else
            {
                RandomAva.GetComponent<Image>().sprite = ava[pick];
                avatarId = 2;
            }
            GameObject avatar = Instantiate(RandomAva, new Vector2(0, 0), Quaternion.identity);
            avatar.GetComponent<WID>().id = avatarId;
            avatar.transform.SetParent(scrolPanel.transform);
            avatar.transform.localScale = new Vector2(1f, 1f);
        }
    }

    public void SpawnItem()
    {
        // Shows each staked sprite and recomputes the win percent from jackcash; with nothing
        // staked, neither text is updated.
        for (int i = 0; i < number; i++)
        {
            GameObject item = Instantiate(SpawnImage, new Vector2(0, 0), Quaternion.identity);
            item.GetComponent<Image>().sprite = jImage[i].sprite;
            item.transform.SetParent(ItemPanel.transform);
            item.transform.localScale = new Vector2(1f, 1f);
            ItemText.text = number.ToString() + "/50";
            winprocente = jackcash / onepn;
            winprocent.text = winprocente.ToString() + "%";
        }
    }
    public void SpawnI()
    {
        // Fills the places the stake leaves empty: 3 staked items give 47 fillers. The counter
        // text runs from number up to 50.
        fillerCount = 50;
        fillerCount -= number;
        int shown = number;
        for (int i = 0; i < fillerCount; i++)
        {
            if (chosenLevel == 0)
            {
                CC[i] = Random.Range(0, cs.ss.Length);
                CO[i] = Random.Range(0, cs.ss[CC[i]].gray.Length);
                // The shared template's sprite is set before the Instantiate below, so each filler
                // shows its own rolled item.
                SpawnImage.GetComponent<Image>().sprite = cs.ss[CC[i]].gray[CO[i]].wepon;
                CR[i] = cs.ss[CC[i]].gray[CO[i]].coins;
            }
            else if (chosenLevel == 1)
            {
                CC1[i] = Random.Range(0, cs.ss.Length);
                CO1[i] = Random.Range(0, cs.ss[CC1[i]].green.Length);
                SpawnImage.GetComponent<Image>().sprite = cs.ss[CC1[i]].green[CO1[i]].wepon;
                CR1[i] = cs.ss[CC1[i]].green[CO1[i]].coins;
            }
            else if (chosenLevel == 2)
            {
                CC2[i] = Random.Range(0, cs.ss.Length);
                CO2[i] = Random.Range(0, cs.ss[CC2[i]].blue.Length);
                SpawnImage.GetComponent<Image>().sprite = cs.ss[CC2[i]].blue[CO2[i]].wepon;
                CR2[i] = cs.ss[CC2[i]].blue[CO2[i]].coins;
            }
            else if (chosenLevel == 3)
            {
                CC3[i] = Random.Range(0, cs.ss.Length);
                CO3[i] = Random.Range(0, cs.ss[CC3[i]].perpl.Length);
                SpawnImage.GetComponent<Image>().sprite = cs.ss[CC3[i]].perpl[CO3[i]].wepon;
                CR3[i] = cs.ss[CC3[i]].perpl[CO3[i]].coins;
            }
            else if (chosenLevel == 4)
            {
                CC4[i] = Random.Range(0, cs.ss.Length);
                CO4[i] = Random.Range(0, cs.ss[CC4[i]].pink.Length);
                Coo[i] = Random.Range(0, cs.ss[CC4[i]].red.Length);
                // 0 or 1 with equal chance, since the integer upper bound is excluded; 0 picks
                // pink, and 1 picks red.
                RR[i] = Random.Range(0, 2);
                if (RR[i] == 0)
                {
                    SpawnImage.GetComponent<Image>().sprite = cs.ss[CC4[i]].pink[CO4[i]].wepon;
                    CR4[i] = cs.ss[CC4[i]].pink[CO4[i]].coins;
                }
                else
                {
                    SpawnImage.GetComponent<Image>().sprite = cs.ss[CC4[i]].red[Coo[i]].wepon;
                    CR4[i]= cs.ss[CC4[i]].red[Coo[i]].coins;
                }
            }
            shown += 1;
            ItemText.text = shown.ToString() + "/50";
            GameObject item = Instantiate(SpawnImage, new Vector2(0, 0), Quaternion.identity);
            item.transform.SetParent(ItemPanel.transform);
            item.transform.localScale = new Vector2(1f, 1f);
        }
    }
}
