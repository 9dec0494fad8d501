/*
 * Keeps one object alive across scenes that loads an interstitial ad and shows it as soon as it
 * loads. It requests again after 15 seconds and then at random intervals.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class InsearADS : MonoBehaviour {
	private  InterstitialAd interstitial;
	/// <summary>
	/// Because this is static, the first instance survives scene loads and any later copy destroys
	/// itself in Awake.
	/// </summary>
	static private bool isCreat = false;
	void Awake(){
		if(isCreat == true){
			DestroyImmediate(this.gameObject);
		}else{
			 DontDestroyOnLoad(this.gameObject);
			 isCreat = true;
		}
	}
	void Start () {
		RequestInterstitial();
		StartCoroutine(poolShowAds());
	}
	private void RequestInterstitial(){
		
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		
		 interstitial = new InterstitialAd(adUnitId);
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.LoadAd(createAdRequest());
	}
	void HandleInterstitialClosed (object sender, System.EventArgs e)
	{
		((InterstitialAd)sender).Destroy();
	}
	void HandleInterstitialLoaded (object sender, System.EventArgs e)
	{
		// Shows whichever ad the field holds now, which is the one from the latest request.
		interstitial.Show();
	}
	private AdRequest createAdRequest(){
		
		return new AdRequest.Builder().
			SetGender(Gender.Female).
				AddExtra("color_bg", "9B30FF").
					Build();
	}
	private IEnumerator poolShowAds(){
		yield return new WaitForSeconds(15);
		RequestInterstitial();		
		 while(true){
			// Random.Range with ints excludes the upper bound, so each wait lasts 90 to 139
			// seconds.
			yield return new WaitForSeconds(Random.Range(90,140));
			RequestInterstitial();
	    }
	}
	void Update () {
	}
}
