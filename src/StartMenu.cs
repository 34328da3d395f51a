/*
 * Shows the start menu with time paused and creates a top banner ad only the first time any
 * StartMenu starts. Later starts hide the menu at once.
 */
using UnityEngine;

public class StartMenu : MonoBehaviour
{
    static bool sawOnce = false;

    GoogleMobileAdBanner banner;
    AndroidAdMobController Controller;

    // Use this for initialization
    void Start()
    {
        if (!sawOnce)
        {
            this.gameObject.SetActive(true);
            Time.timeScale = 0;

            //Starts an ad
            SA_Singleton<AndroidAdMobController>.instance.Init(GoogleAds.MY_BANNERS_AD_UNIT_ID);

            banner = SA_Singleton<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.BANNER);
            GoogleAds.banner = banner;
        }
        else
        {
            this.gameObject.SetActive(false);
        }

        sawOnce = true;
    }

    void Update()
    {
        // A mouse click or tap while time is paused resumes time and hides the menu.
        if (Time.timeScale == 0 && Input.GetMouseButtonDown(0))
        {
            Time.timeScale = 1;
            gameObject.SetActive(false);
        }
    }
}
