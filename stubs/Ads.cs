// Stand-in for the banner-ad plugin: no network and no ad service; it keeps what src/ asks of it and
// says so on the console.
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
	// One for the whole run, kept across level loads.
	public static T instance { get; } = new T ();
}

public enum GADBannerSize { BANNER }

public class AndroidAdMobController
{
	public string adUnitId;
	public List<GoogleMobileAdBanner> banners = new List<GoogleMobileAdBanner> ();

	public void Init (string adUnitId)
	{
		this.adUnitId = adUnitId;
		Debug.Log ("Ads initialised with " + adUnitId);
	}

	public GoogleMobileAdBanner CreateAdBanner (TextAnchor anchor, GADBannerSize size)
	{
		var banner = new GoogleMobileAdBanner { anchor = anchor, size = size };
		banners.Add (banner);
		banner.Show ();
		return banner;
	}
}

public class GoogleMobileAdBanner
{
	public TextAnchor anchor;
	public GADBannerSize size;
	public bool shown;

	public void Show ()
	{
		shown = true;
		Debug.Log ("Banner " + size + " shown at " + anchor);
	}

	public void Hide ()
	{
		shown = false;
		Debug.Log ("Banner hidden");
	}
}
