/*
 * Loads the player's saved inventory from the "inv" PlayerPrefs entry into a save object. The
 * first time the inventory panel is active, it builds one slot image per stored item, and it lets
 * the player sell an item for coins. Each frame, Update refreshes cash and avatar, marks the
 * CaseOpen instance full when the item count reaches CaseOpen.fullInvInt, opens the sell
 * confirmation when the static sellItem flag is raised, and toggles the panel's ContentSizeFitter
 * by slot count. acceptSell removes the item at itemforSell by shifting later entries down one
 * place, then credits itemCoins and writes the save back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

// класс для управлением инвентарем пользователя в основном меню
public class Invent : MonoBehaviour
{
    bool loaded;
    [HideInInspector]
    public double itemCoins;
    /// <summary>
    /// Static, so it is reached through the class rather than an instance; Update clears it once
    /// the sell panel opens, so each request opens the panel once.
    /// </summary>
    public static bool sellItem = false;
    [HideInInspector]
    public int itemforSell = -1;
    public GameObject CoinsPanel;
    public GameObject startImage;
    GameObject inst;
    Image[] InvImage;
    public GameObject InventPanel;
    public GameObject InvPanel;
    public Text cashText;
    public Text coinsText;
    public CaseOpen cs;
    [HideInInspector]
    public save sv;
    GameObject[] gw;
    public Sprite defoltSprate;
    public Image Avatarka;
    public Sprite[] SpriteAva;
    private string gameId = "UNITY_ADS_GAME_ID";
    // Start is called before the first frame update
    void Start()
    {
        // A default save is written only when no "inv" key exists, so the FromJson below always
        // has a stored string to parse; on later runs the new save() is replaced by the stored
        // one.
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
        if (InventPanel.activeSelf)
        {
            //грузим кеш игрока 
            cashText.text = sv.cash.ToString();
            //загрузка аватарки
            Avatarka.sprite = SpriteAva[sv.Ava];
            //если инвентарь полный, не даём пользователю закинуть ещё вещи
            cs.fullinv = sv.weaponCount >= CaseOpen.fullInvInt;
            // Opens the confirmation only while itemforSell is inside the stored items; with
            // weaponCount 5, an index of 4 passes and 5 does not.
            if (InventPanel.activeSelf && sellItem && itemforSell <= sv.weaponCount - 1)
            {
                CoinsPanel.SetActive(true);
                coinsText.text = "Sell a skin for " + itemCoins.ToString();
                sellItem = false;

            }
            // loaded makes the slot list build once; without it every frame would instantiate a
            // new set of slot images.
            if(InventPanel.activeSelf &&!loaded)
            {
                loadInventory();
                // Gathered after loadInventory so the freshly built slots are included; acceptSell
                // maps these objects back to slot indices through their WID id.
                gw = GameObject.FindGameObjectsWithTag("Weapon");
                loaded = true;
            }
        }
        // At exactly 9 slots neither branch runs, so the fitter keeps whatever state it last had.
        if (sv.sloot>9)
        {
            InvPanel.GetComponent<ContentSizeFitter>().enabled = true;
        }
        if (sv.sloot < 9)
        {
            InvPanel.GetComponent<ContentSizeFitter>().enabled = false;
        }
    }

    /// <summary>
    /// Stores the chosen avatar index and writes the whole save as JSON; unlike Start, it does not
    /// call PlayerPrefs.Save.
    /// </summary>
    public void EntreAva(int Ava)
    {
        sv.Ava = Ava;
        string json = JsonUtility.ToJson(sv);
        PlayerPrefs.SetString("inv", json);
    }

    /// <summary>
    /// Builds sv.sloot slots and sets CaseOpen.fullInvInt to that count. Each item's sprite and
    /// price come from cs.ss, indexed by its case index, then its colour string, then its id. A
    /// colour matching no case leaves the prefab sprite and price 0.
    /// </summary>
    void loadInventory()
    {
        CaseOpen.fullInvInt = sv.sloot;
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
            // The WID id is the slot index, which acceptSell uses to put the tagged slots back in
            // order.
            inst.GetComponent<WID>().id = i;
            inst.GetComponent<WID>().coins = cns;
            inst.transform.SetParent(InvPanel.transform);
            // Scale is reset after parenting so each slot keeps its prefab size inside the panel.
            inst.transform.localScale = new Vector2(1f, 1f);
            InvImage[i] = img;
        }
    }
    /// <summary>
    /// Deletes the whole save and reloads scene 0; the next Start of this component then writes a
    /// fresh default save because the key is gone.
    /// </summary>
    public void delSaves()
    {
        PlayerPrefs.DeleteKey("inv");
        SceneManager.LoadScene(0);
    }
    // закрывает
    public void acceptSell()
    {
        // Puts the WID of every tagged slot at its slot index (the tag search keeps no order), so
        // prices shift along with the sprites below.
        WID[] slots = new WID[gw.Length];
        //массив вещей из инвентотя
        for (int i = 0; i < gw.Length; i++)
        {
            slots[gw[i].GetComponent<WID>().id] = gw[i].GetComponent<WID>();
        }

        // When the inventory is not full, each entry from itemforSell onward copies entry i + 1:
        // with weaponCount 3 and itemforSell 1, index 1 takes 2 and index 2 takes 3. When it is
        // full, the last slot (fullInvInt - 1) has no successor, so it is cleared to defaults and
        // the default sprite instead.
        for (int i = 0; i < sv.weaponCount; i++)
        {
            if (!cs.fullinv)
            {
                if (i >= itemforSell)
                {
                    sv.ids[i] = sv.ids[i + 1];
                    sv.currentCase[i] = sv.currentCase[i + 1];
                    sv.weapon[i] = sv.weapon[i + 1];
                    sv.coins[i] = sv.coins[i + 1];
                    InvImage[i].sprite = InvImage[i + 1].sprite;
                    slots[i].coins = slots[i + 1].coins;
                }

            }
            else if (i >= itemforSell && i < CaseOpen.fullInvInt)
            {
                if (i == CaseOpen.fullInvInt - 1)
                {
                    sv.ids[i] = 0;
                    sv.currentCase[i] = 0;
                    sv.weapon[i] = null;
                    sv.coins[i] = 0;
                    InvImage[i].sprite = defoltSprate;
                    slots[i].coins = 0;
                }
                else
                {
                    sv.ids[i] = sv.ids[i + 1];
                    sv.currentCase[i] = sv.currentCase[i + 1];
                    sv.weapon[i] = sv.weapon[i + 1];
                    sv.coins[i] = sv.coins[i + 1];
                    InvImage[i].sprite = InvImage[i + 1].sprite;
                    slots[i].coins = slots[i + 1].coins;
                }
            }

        }
        // Count and slot total each drop by one, the price is credited to cash, and the save is
        // written back before the panel closes.
        sv.weaponCount--;
        sv.sloot--;
        sv.cash += itemCoins;
        string json = JsonUtility.ToJson(sv);
        PlayerPrefs.SetString("inv", json);
        CoinsPanel.SetActive(false);
    }
}
