/*
 * Runs a three-color roulette round. The player picks a color with ChoiceBet and moves stakes from
 * saved cash into bet with AmountBet, then Spawn fills the strip with 70 random tiles and starts
 * the spin. Each Update lets sped decay toward zero while rouletteSpeed objects move by it. Once
 * sped reaches zero, a raycast reads the tag of the tile under it to decide win or lose. The save
 * is read from and written to the PlayerPrefs key "inv" as JSON, and every third spin also loads
 * an interstitial ad.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class roulette : MonoBehaviour
{
    public save sv;
    public Text betText;
    public double bet;
    public Text cashText;
    public GameObject[] SpawnColor;
    public GameObject ScrolPanel;
    public Button starte;
    public float vrl;

    /// <summary>
    /// Static, so the count carries over between roulette instances and scene reloads.
    /// </summary>
    static int AdsClic;

    public GameObject winlose;
    public Text winorlose;

    private InterstitialAd interstitial;
    /// <summary>
    /// Color flags: false marks the chosen color, and ChoiceBet clears exactly one of them.
    /// </summary>
    public bool red = true;
    public bool dark = true;
    public bool green = true;
   public bool StarteBool=true;
    /// <summary>
    /// One-shot latch that enables the start button a single time.
    /// </summary>
    bool ChekBool = true;
    /// <summary>
    /// Strip speed in units per second; negative moves tiles left, and 0 means stopped and ready to
    /// read.
    /// </summary>
    public float sped = -30f;
    
        /// <summary>
        /// Ensures only one win or lose coroutine starts per spin.
        /// </summary>
        bool ColorBool = true;
    /// <summary>
    /// Becomes false only after Spawn has requested an ad, so ShowAds never runs before an
    /// interstitial exists.
    /// </summary>
    bool AdsBool = true;
    
    // Start is called before the first frame update
    void Start()
    {
 // Stays disabled until Update sees a positive bet and a chosen color.
 starte.interactable = false;
 string appId = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX" ;
            MobileAds.Initialize(appId);

        sv = new save();
        // On first run, stores a default save so the read below finds the key.
        if (!PlayerPrefs.HasKey("inv")) {
            string json = JsonUtility.ToJson(sv);
            PlayerPrefs.SetString("inv", json);
            PlayerPrefs.Save();
        }

        sv = JsonUtility.FromJson<save>(PlayerPrefs.GetString("inv"));
    }

    // Update is called once per frame
    void Update()
    {
        betText.text=bet.ToString();
        cashText.text = sv.cash.ToString();
        
        // Enables start on the first frame that has both a bet and a chosen color; ChekBool keeps
        // this from running again.
        if (bet>0 ) {
            if (!red && ChekBool) {
                starte.interactable = true;
                ChekBool = false;
            } else if (!dark && ChekBool) {
                starte.interactable = true;
                ChekBool = false;
            } else if (!green && ChekBool) {
                starte.interactable = true;
                ChekBool = false;
            }
        }



        if (!StarteBool) {
            // Random.Range with int arguments returns 2 or 3, so sped slows by 2 to 3 per second;
            // from -30 that takes about 10 to 15 seconds.
            vrl = UnityEngine.Random.Range(2, 4);
            sped = Mathf.MoveTowards(sped, 0, vrl * Time.deltaTime);
            // Casts from (0, -1) straight up, hitting the first collider on the line x = 0.
            RaycastHit2D hit = Physics2D.Raycast(Vector2.down, Vector2.up);
            if (hit.collider != null) {
                // MoveTowards lands exactly on 0, so sped == 0 is reached. A tag whose flag is
                // false (the chosen color) wins, and any other of the three tags loses.
                if (hit.collider.tag == "green" && !green && ColorBool && sped == 0) {
                    if (!AdsBool) {
                        StartCoroutine(ShowAds());
                        StartCoroutine(win());
                    }
                    else {
                        StartCoroutine(win());
                    }
                    ColorBool = false;
                } else if (hit.collider.tag == "red" && !red && ColorBool && sped == 0) {
                    if (!AdsBool) {
                        StartCoroutine(ShowAds());
                        StartCoroutine(win());
                    }
                    else {
                        StartCoroutine(win());
                    }
                    ColorBool = false;
                } else if (hit.collider.tag == "dark" && !dark && ColorBool && sped == 0) {
                    if (!AdsBool) {
                        StartCoroutine(ShowAds());
                        StartCoroutine(win());
                    }
                    else {
                        StartCoroutine(win());
                    }
                    ColorBool = false;
                } else if (hit.collider.tag == "dark" && dark && ColorBool && sped == 0) {
                    if (!AdsBool) {
                        StartCoroutine(ShowAds());
                        StartCoroutine(lose());
                    }
                    else {
                        StartCoroutine(lose());
                    }
                    ColorBool = false;
                } else if (hit.collider.tag == "red" && red && ColorBool && sped == 0) {
                    if (!AdsBool) {
                        StartCoroutine(ShowAds());
                        StartCoroutine(lose());
                    }
                    else {
                        StartCoroutine(lose());
                    }
                    ColorBool = false;
                } else if (hit.collider.tag == "green" && green && ColorBool && sped == 0) {
                    if (!AdsBool) {
                        StartCoroutine(ShowAds());
                        StartCoroutine(lose());
                    }
                    else {
                        StartCoroutine(lose());
                    }
                    ColorBool = false;
                }
            }
        }
    }

    /// <summary>
    /// Finishes in its first pass, so the ad is shown before win or lose starts.
    /// </summary>
    IEnumerator ShowAds() {
        if (interstitial.IsLoaded()) {
            interstitial.Show();
        }

        yield break;
    }
    IEnumerator win() {
       
        // The stake already left cash in AmountBet, so the full multiplied bet is added: a 10
        // stake on green adds 140 (net +130), and on red or dark adds 20 (net +10).
        if (!green) {
            bet = bet * 14;
            sv.cash = (sv.cash + bet);
        }
        else if (!red) {
            bet = bet * 2;
            sv.cash = (sv.cash + bet);

        }
        else if (!dark) {
            bet = bet * 2;
            sv.cash = (sv.cash + bet);
        
        }
         
        string json = JsonUtility.ToJson(sv);
        PlayerPrefs.SetString("inv", json);
        winlose.SetActive(true);
        winorlose.text = "YOU WIN";
        winorlose.color = new Color(1, 0, 0);
        yield return new WaitForSeconds(1);
        // Loads build index 6 after the result has shown for one second.
        SceneManager.LoadScene(6);
    }

    IEnumerator lose() {
        // Cash already lacks the stake, so saving it as is records the loss.
        string json = JsonUtility.ToJson(sv);
        PlayerPrefs.SetString("inv", json);
        winlose.SetActive(true);
        winorlose.text = "YOU LOSE";
        winorlose.color = new Color(0, 1, 0);
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(6);
    }
    /// <summary>
    /// 0 picks red, 1 dark and 2 green; any other value leaves the flags unchanged.
    /// </summary>
    public void ChoiceBet(int CBet) {
        if (CBet == 0) {
            red = false;
            dark = true;
            green = true;
        }
        else if (CBet == 1) {
            dark = false;
            green = true;
            red = true;
        }
        else if (CBet == 2) {
            green = false;
            dark = true;
            red = true;
        }
    }
    /// <summary>
    /// Moves a stake from cash to bet only if cash covers it: 0 to 3 add 10, 50, 100 or 1000, 4
    /// adds half of cash (300 gives a 150 bet with 150 left), and 5 adds all of it. With zero cash
    /// nothing changes.
    /// </summary>
    public void AmountBet(int amount) {
        double amo = 0;
        if (amount == 0) {
            amo += 10;
            if (sv.cash >= amo && sv.cash > 0) {
                bet += 10;
                sv.cash = sv.cash - 10;
            }

        }
        if (amount == 1) {
            amo += 50;
            if (sv.cash >= amo && sv.cash > 0) {
                bet += 50;
                sv.cash = sv.cash - 50;
            }

        }
        if (amount == 2) {
            amo += 100;
            if (sv.cash >= amo && sv.cash > 0) {
                bet += 100;
                sv.cash = sv.cash - 100;
            }

        }
        if (amount == 3) {
            amo += 1000;
            if (sv.cash >= amo && sv.cash > 0) {
                bet += 1000;
                sv.cash = sv.cash - 1000;
            }

        }
        if (amount == 4) {
            double half = sv.cash / 2;
            amo += half;
            if (sv.cash >= amo && sv.cash > 0) {
                bet += half;
                sv.cash = sv.cash - half;
            }

        }
        if (amount == 5) {
            if (sv.cash > 0) {
                bet += sv.cash;
                sv.cash = 0;
            }

        }

    }

    public void Spawn() {
        StarteBool=false;
        AdsClic++;
        // On every third call, loads a fresh interstitial and clears AdsBool so the result also
        // tries to show it.
        if (AdsClic % 3 == 0) {
            string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
            this.interstitial = new InterstitialAd(adUnitId);
            AdRequest request = new AdRequest.Builder().AddExtra("max_ad_content_rating", "T").Build();
            this.interstitial.LoadAd(request);
            AdsBool = false;
        }
        // Range(0, 1000) gives 0 to 999: 496 values pick index 0, 495 pick index 1, and 9 (991 to
        // 999) pick index 2, so about 0.9% of tiles use the third prefab.
        for (int i = 0; i < 70; i++) {
            int rand = UnityEngine.Random.Range(0, 1000);
            int colorIndex=0;
            if (rand <= 495) {
                colorIndex = 0;
            }
            else if (rand > 495 && rand <= 990) {
                colorIndex = 1;
            }
            else if (rand > 990)
            {
                colorIndex = 2;
            }
            GameObject tile=Instantiate(SpawnColor[colorIndex], new Vector2(0, 0), Quaternion.identity);
            tile.transform.SetParent(ScrolPanel.transform);
            // SetParent keeps world scale by default, so local scale is reset relative to the
            // panel.
            tile.transform.localScale = new Vector2(1, 1);

        }
    }
}
