using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads the banner hidden at start; SpikesCollision shows it on death.
/// </summary>
public class AdBanner : MonoBehaviour {

	public BannerView bannerView;
	string adUnitId = "YOUR_AD_UNIT_ID";

	void Start () {
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd(new AdRequest.Builder().Build());
		bannerView.Hide();
	}
}
