using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Switches scenes from buttons and shows an interstitial on every third switch.
/// </summary>
public class LoadScene : MonoBehaviour
{
    //рекл
    private string adUnitId = "ADMOB_INTERSTITIAL_AD_UNIT_ID";
    /// <summary>
    /// Static, so the every-third-switch count lasts across scene loads and is shared by all
    /// LoadScene buttons.
    /// </summary>
    private static int AdsClic = 0;
    // Start is called before the first frame update
    void Start()
    {
        string appId = "ADMOB_APP_ID";
        MobileAds.Initialize(appId);
    }
    //метод загрузки игры.
    public void LoadSceneNull()
    {
        
        SceneManager.LoadScene(1);
    }
    //загрузка игры по горячим клавишам
    public void LoadScene0( int Case)
    {
        // Case index and chek are static in CaseOpen, so they outlast the scene load and reach the
        // case scene.
        CaseOpen.Curent = Case;
        SceneManager.LoadScene(1);
        CaseOpen.chek = true;
    }
    public void LoadScene1()
    {
        AdsClic += 1;
        if ((AdsClic % 3) == 0)
        {
            // The ad is shown only if IsLoaded is already true right after LoadAd; otherwise the
            // switch goes ahead without an ad.
            InterstitialAd interstitial = new InterstitialAd(adUnitId);
            // Создаем пустой запрос
            AdRequest request = new AdRequest.Builder()
                .AddExtra("max_ad_content_rating", "T")
                .Build();
            // Загружаем объявление с заданным запросом
            interstitial.LoadAd(request);
            // Отображаем межстраничное объявление при готовности этого объявления
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
        // chek is cleared so the next scene does not start from a preset case.
        SceneManager.LoadScene(0);
        CaseOpen.chek = false;
    }
    public void LoadScene2()
    {
        AdsClic += 1;
        if ((AdsClic % 3) == 0)
        {
            InterstitialAd interstitial = new InterstitialAd(adUnitId);
            // Создаем пустой запрос
            AdRequest request = new AdRequest.Builder()
                .AddExtra("max_ad_content_rating", "T")
                .Build();
            // Загружаем объявление с заданным запросом
            interstitial.LoadAd(request);
            // Отображаем межстраничное объявление при готовности этого объявления

            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
        SceneManager.LoadScene(2);
        CaseOpen.chek = false;
    }
    public void LoadScene3()
    {
        AdsClic += 1;
        if ((AdsClic % 3) == 0)
        {
            InterstitialAd interstitial = new InterstitialAd(adUnitId);
            // Создаем пустой запрос
            AdRequest request = new AdRequest.Builder()
                .AddExtra("max_ad_content_rating", "T")
                .Build();
            // Загружаем объявление с заданным запросом
            interstitial.LoadAd(request);
            // Отображаем межстраничное объявление при готовности этого объявления

            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
        SceneManager.LoadScene(3);
        CaseOpen.chek = false;
    }
    public void LoadScene4()
    {
        AdsClic += 1;
        if ((AdsClic % 3) == 0)
        {
            InterstitialAd interstitial = new InterstitialAd(adUnitId);
            // Создаем пустой запрос
            AdRequest request = new AdRequest.Builder()
                .AddExtra("max_ad_content_rating", "T")
                .Build();
            // Загружаем объявление с заданным запросом
            interstitial.LoadAd(request);
            // Отображаем межстраничное объявление при готовности этого объявления

            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
        SceneManager.LoadScene(4);
        CaseOpen.chek = false;
    }
    public void LoadScene5()
    {
        AdsClic += 1;
        if ((AdsClic % 3) == 0)
        {
            InterstitialAd interstitial = new InterstitialAd(adUnitId);
            // Создаем пустой запрос
            AdRequest request = new AdRequest.Builder()
                .AddExtra("max_ad_content_rating", "T")
                .Build();
            // Загружаем объявление с заданным запросом
            interstitial.LoadAd(request);
            // Отображаем межстраничное объявление при готовности этого объявления

            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
        SceneManager.LoadScene(5);
        CaseOpen.chek = false;
    }
    public void LoadScene6()
    {
        AdsClic += 1;
        if ((AdsClic % 3) == 0)
        {
            InterstitialAd interstitial = new InterstitialAd(adUnitId);
            // Создаем пустой запрос
            AdRequest request = new AdRequest.Builder()
                .AddExtra("max_ad_content_rating", "T")
                .Build();
            // Загружаем объявление с заданным запросом
            interstitial.LoadAd(request);
            // Отображаем межстраничное объявление при готовности этого объявления

            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
        SceneManager.LoadScene(6);
        CaseOpen.chek = false;
    }
}
