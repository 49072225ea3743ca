using UnityEngine;

public class AdMob : MonoBehaviour {

    public bool showOnAwake;
    public int gameOversToShow = 1;
    public bool autoGameOver;
    public ShopItem noAds;

    private int gameOverCounter;
    private GoogleMobileAds.Api.InterstitialAd interstitial;

    void Start()
    {
        RequestInterstitial();

        if (showOnAwake)
            interstitial.OnAdLoaded += (sender, e) => { if (!noAds.HasReceipt) interstitial.Show(); };

        if (autoGameOver)
            GameManager.endGame.AddListener(GameOver);
    }

    public void GameOver()
    {
        if (!noAds.HasReceipt && gameOversToShow > 0)
            if (++gameOverCounter % gameOversToShow == 0 && interstitial.IsLoaded())
                interstitial.Show();
    }

    private void RequestInterstitial()
    {
#if UNITY_ANDROID
        string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
#elif UNITY_IPHONE
        string adUnitId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
#else
        string adUnitId = "unexpected_platform";
#endif

        interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
        interstitial.OnAdClosed += (sender, e)=> { interstitial.Destroy(); RequestInterstitial(); };

        // Create an empty ad request.
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
}
