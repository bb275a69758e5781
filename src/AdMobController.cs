using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Banner and interstitial ads. The banner is made in Awake, hidden until shown; the first
/// interstitial is requested there too, and each one is shown only once it has loaded.
/// </summary>
public class AdMobController : MonoBehaviour {

	[SerializeField] private string bannerUnitId;
	[SerializeField] private string interstitialUnitId;
	public BannerView bannerView;
	private InterstitialAd interstitial;

	void Awake () {
		bannerView = new BannerView(bannerUnitId, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd(new AdRequest.Builder().Build());
		bannerView.Hide();
		RequestInterstitial();
	}

	public void ShowBanner() {
		bannerView.Show();
	}

	public void hideBanner() {
		bannerView.Hide();
	}

	public void ShowInterstitial() {
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
	}

	public void RequestInterstitial() {
		interstitial = new InterstitialAd(interstitialUnitId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}
}
