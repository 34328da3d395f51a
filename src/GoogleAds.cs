using UnityEngine;

public class GoogleAds : MonoBehaviour
{
    /// <summary>
    /// StartMenu reads this id when it initialises ads.
    /// </summary>
    public static string MY_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";


    //Private Fields
    //Variables the store the banner.
    public static GoogleMobileAdBanner banner; // handed on by StartMenu, kept across level loads
    /// <summary>
    /// Static, so every instance shares one controller.
    /// </summary>
    public static AndroidAdMobController Controller;

	// Use this for initialization
	void Start ()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowBanner()
    {
        banner.Show();
    }

    public void HideBanner()
    {
        banner.Hide();
    }
}
