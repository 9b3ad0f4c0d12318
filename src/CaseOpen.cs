/*
 * Runs the case-opening strip. OpenCase goes through a Unity Ads video on every third call, then
 * leads to SpawnStrip, which clones 50 items of weighted rarity under sps and sets cases. Update
 * then eases sped to zero and plays a tick as each new item crosses a raycast on x = 0. Once
 * stopped, it writes the item under the ray into sv and saves sv as JSON under the "inv"
 * PlayerPrefs key. The static Curent chooses the case throughout.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class CaseOpen : MonoBehaviour
{
    /// <summary>
    /// Reaching exactly 0 marks the strip as stopped; after that it eases toward -25.
    /// </summary>
    public float                 sped = -20;
    public bool cases;

    private string lastName;
    private bool wasPlayed;
    private bool wasPlayed2;
    public GameObject[] prefabs;
    public GameObject sps;
    public Image[] prefabimage;
    /// <summary>
    /// Selected case; it indexes ss, DropListe and CasesListe and is saved with each drop.
    /// </summary>
    public   static int Curent;
    public scinsscript[] ss;
    public save sv;
    public static int ads;
    public float vrl;
    public GameObject dropPan;
    public Image finalDrop;
    public bool fullinv;
    /// <summary>
    /// Set by Coinflip.loadInventory to the number of slots it built; read by Coinflip.acceptSell.
    /// </summary>
    public static int fullInvInt;
    private AudioSource _as;
    public AudioClip[] _asClip;

    public GameObject RatePanel;
    private string gameId = "YOUR_UNITY_ADS_GAME_ID";
    private void Start()
    {
        if (Advertisement.isSupported) // Platform check (Optional)
        {
            Advertisement.Initialize(gameId);
        }
        if (chek)
        {
            _as = GetComponent<AudioSource>();
            DropListe[Curent].SetActive(true);
            CasesListe[Curent].SetActive(true);
        }

        // A default save is stored first when "inv" is absent, so the read below has JSON to
        // parse.
        sv = new save();
        if (!PlayerPrefs.HasKey("inv"))
        {
            string json = JsonUtility.ToJson(sv);
            PlayerPrefs.SetString("inv",json);
            PlayerPrefs.Save();
        }

        sv = JsonUtility.FromJson<save>(PlayerPrefs.GetString("inv"));

        int vel = Random.Range(0, 1);
        if (vel == 1)
        {
            if (!sv.NO && !sv.rate)
            {
                sv.rate = true;
            }
        }
    }
    private void Update()
    {
        if (cases) {
            // A new rate in [2, 3.5] per second is drawn each frame; from -20 the slowdown lasts
            // about 20 / 2.75 ≈ 7 seconds.
            vrl = Random.Range(2f, 3.5f);
            sped = Mathf.MoveTowards(sped, 0f, vrl * Time.deltaTime);
            // Casts from (0, -1) straight up, so the hit is the first strip collider on x = 0
            // above that point.
            RaycastHit2D ray = Physics2D.Raycast(Vector2.down, Vector2.up);

            if(ray.collider != null)
            {
                if(sped == 0)
                {
                    // The dropPan check counts each spin once, because the panel is shown just
                    // below and later stopped frames skip this block. With weaponCount at size,
                    // the drop overwrites slot weaponCount - 1.
                    if (!dropPan.activeSelf && sv.weaponCount != size)
                    {
                        sv.sloot++;
                        sv.weaponCount++;
                        fullinv = false;
                    }
                    
                    dropPan.SetActive(true);

                    finalDrop.sprite = ray.collider.gameObject.GetComponent<Image>().sprite;
                    sv.ids[sv.weaponCount - 1] = ray.collider.GetComponent<WID>().id;
                    sv.currentCase[sv.weaponCount - 1] = Curent;
                    sv.weapon[sv.weaponCount - 1] = ray.collider.tag;
                    sv.coins[sv.weaponCount - 1] = ray.collider.GetComponent<WID>().coins;
                    // The rate panel is offered once, on the first red or pink drop while rate is
                    // set, and then disabled; only in the first stopped frame, so NO(0) lasts.
                    if (ray.collider.tag == "red" && sv.rate && !wasPlayed2)
                    {
                        RatePanel.SetActive(true);
                        sv.rate = false;
                    }
                    else if(ray.collider.tag == "pink"&& sv.rate && !wasPlayed2)
                    {
                        RatePanel.SetActive(true);
                        sv.rate = false;
                    }
                    // Saved on every stopped frame, so later changes to sv, such as those from NO,
                    // are stored too.
                    string json = JsonUtility.ToJson(sv);
                    PlayerPrefs.SetString("inv", json);
                    if (!wasPlayed2)
                    {
                        _as.PlayOneShot(_asClip[1]);
                        wasPlayed2 = true;
                    }
                    

                }
                else if (!wasPlayed)
                {
                    // While the strip moves, the tick plays once per item: lastName holds the item
                    // that played it, and the check below clears wasPlayed when the ray meets an
                    // item with another name.
                    _as.PlayOneShot(_asClip[0]);
                    lastName = ray.collider.name;
                    wasPlayed = true;
                }
                if (lastName != ray.collider.name)
                {
                    wasPlayed = false;
                }
                else
                {
                    wasPlayed = true;
                }
            }
        }
        else
        {
            if(sped == 0 || wasPlayed2)
            {
                // Only moves once the strip has stopped; before the first stop sped is left as is,
                // so a stopped strip returns to -25 at the rate last drawn.
                sped = Mathf.MoveTowards(sped, -25f, vrl * Time.deltaTime);
            }
        }
    }
    /// <summary>
    /// 1 sets sv.NO; any other value sets sv.rate again, so the panel may be offered on a later red
    /// or pink drop.
    /// </summary>
    public void NO(int cheken)
    {
        if (cheken == 1)
        {
            sv.NO = true;
        }
        else
        {
            sv.rate = true;
        }
    }
    void ShowVideo()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResultRewarded;
        Advertisement.Show("video",options);
    }
    /// <summary>
    /// Finished, skipped and failed results all hide the case, show sps again after OpenCase hid
    /// it, and spawn the strip.
    /// </summary>
    void HandleShowResultRewarded(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            CasesListe[Curent].SetActive(false);
            sps.SetActive(true);
            SpawnStrip();
        }
        else if (result == ShowResult.Skipped)
        {
            CasesListe[Curent].SetActive(false);
            sps.SetActive(true);
            SpawnStrip();
        }
        else if (result == ShowResult.Failed)
        {
            CasesListe[Curent].SetActive(false);
            sps.SetActive(true);
            SpawnStrip();
        }
    }
    /// <summary>
    /// Static, so the count survives new instances: calls 3, 6, 9 and so on show the video first.
    /// </summary>
    private static int adsClic;
    public void OpenCase()
    {
        adsClic++;
        if (adsClic % 3 == 0)
        {
            sps.SetActive(false);
            ShowVideo();
        }
        else
        {
            CasesListe[Curent].SetActive(false);
            SpawnStrip();
        }
    }
    void SpawnStrip()
    {
        cases = true;
        // rpoint runs 0–999: 0–450 gray (45.1%), 451–660 green (21%), 661–810 blue (15%), 811–910
        // perpl (10%), 911–989 pink (7.9%), 990–999 red (1%).
        for (int i = 0; i < 50; i++)
        {

            int rpoint = Random.Range(0, 1000);
            // tier starts at 5 so the red branch, which does not set it, uses prefab and image
            // index 5.
            int tier = 5;
            int skinIndex = 0;
            double coinsGame = 0;
            if (rpoint <= 450)
            {
                tier = 0;
                skinIndex = Random.Range(0, ss[Curent].gray.Length);
                prefabimage[tier].sprite = ss[Curent].gray[skinIndex].wepon;
                coinsGame = ss[Curent].gray[skinIndex].coins;
            }
            else if (rpoint > 450 && rpoint <= 660)
            {
                tier = 1;
                skinIndex = Random.Range(0, ss[Curent].green.Length);
                prefabimage[tier].sprite = ss[Curent].green[skinIndex].wepon;
                coinsGame = ss[Curent].green[skinIndex].coins;
            }
            else if (rpoint > 660 && rpoint <= 810)
            {
                tier = 2;
                skinIndex = Random.Range(0, ss[Curent].blue.Length);
                prefabimage[tier].sprite = ss[Curent].blue[skinIndex].wepon;
                coinsGame = ss[Curent].blue[skinIndex].coins;
            }
            else if (rpoint > 810 && rpoint <= 910)
            {
                tier = 3;
                skinIndex = Random.Range(0, ss[Curent].perpl.Length);
                prefabimage[tier].sprite = ss[Curent].perpl[skinIndex].wepon;
                coinsGame = ss[Curent].perpl[skinIndex].coins;
            }
            else if (rpoint > 910 && rpoint < 990)
            {
                tier = 4;
                skinIndex = Random.Range(0, ss[Curent].pink.Length);
                prefabimage[tier].sprite = ss[Curent].pink[skinIndex].wepon;
                coinsGame = ss[Curent].pink[skinIndex].coins;
            }
            else if (rpoint >= 990)
            {
                skinIndex = Random.Range(0, ss[Curent].red.Length);
                prefabimage[tier].sprite = ss[Curent].red[skinIndex].wepon;
                coinsGame = ss[Curent].red[skinIndex].coins;
            }


            // prefabimage[tier] got its sprite just above; WID keeps the skin index and coins that
            // Update saves when the strip stops.
            GameObject inst = Instantiate(prefabs[tier], new Vector2(0, 0), Quaternion.identity);

            inst.GetComponent<WID>().id = skinIndex;
            inst.GetComponent<WID>().coins = coinsGame;
            // Reparenting keeps world scale, so localScale is set back to 1.
            inst.transform.parent = sps.transform;
            inst.transform.localScale = new Vector2(1, 1);
            // Appending the index makes names unique within the strip, which the tick logic in
            // Update relies on.
            inst.name += i.ToString();
        }
    }
    /// <summary>
    /// Cap on weaponCount when counting a drop.
    /// </summary>
    public static int size = 1000;

    public GameObject[] DropListe;
    public GameObject[] CasesListe;
    public static bool chek;
}
