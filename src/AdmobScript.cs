/*
 * Keeps one ad object for the game across scene loads, reachable through the static admob field.
 * Start makes the bottom banner and shows it, then loads an interstitial. Later calls hide or show
 * the banner, or show the interstitial once it has loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobScript : MonoBehaviour {

	public static AdmobScript admob;

	private string idBanner = "YOUR_BANNER_AD_UNIT_ID";
	private string idInterstitial = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	BannerView banner;
	InterstitialAd interstitial;

	void Awake(){
		admob=this;
		DontDestroyOnLoad(this);
	}

	// Use this for initialization
	void Start () {
		banner=new BannerView(idBanner,AdSize.Banner,AdPosition.Bottom);
		banner.LoadAd(new AdRequest.Builder().Build());
		ShowBanner();
		RequestInterstitial();
	}

	public void ShowBanner(){
		banner.Show();
	}

	public void HideBanner(){
		banner.Hide();
	}

	public void RequestInterstitial(){
		interstitial=new InterstitialAd(idInterstitial);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowInterstitial(){
		if(interstitial.IsLoaded()){
			interstitial.Show();
		}
	}
}
