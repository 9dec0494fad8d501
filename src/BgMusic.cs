/*
 * Keeps one object alive across scene loads to play sound clips and run Google Mobile Ads. The
 * first instance becomes Instance, and each later copy adjusts the kept banner for its scene, then
 * destroys itself. The kept instance loads a top banner and repeatedly requests interstitials,
 * which are shown when loaded and destroyed when closed.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;


public class BgMusic : MonoBehaviour {

	public static BgMusic Instance;
	public static bool IsSoundOn = true;

	public AudioClip _cuoiMenu;
	public AudioClip _cuoiTrai;
	public AudioClip _cuoiPhai;
	public AudioClip _vsSound;

	BannerView bannerView;
	InterstitialAd interstitial;
	/// <summary>
	/// These are the scene names in which a later copy hides the banner after showing it.
	/// </summary>
	private string[] dontshowAds = {"level3","level5","level7","level9","level13","level15","prolevel1","prolevel3","prolevel4","prolevel7","prolevel10"};



	void Awake(){
		if(Instance==null){
			Instance=this;
			DontDestroyOnLoad(gameObject);

		}
		else{
			// The banner is shown first and then hidden only if the loaded scene is listed, so
			// every other scene keeps the banner visible.
			if(Instance.bannerView != null){
				Instance.bannerView.Show();
			}
			foreach(string ad in dontshowAds){
				if(ad == Application.loadedLevelName){
					print(Application.loadedLevelName);
					if(Instance.bannerView != null){
						Instance.bannerView.Hide();
					}
				}
			}
			DestroyImmediate(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		// This runs only on the kept instance, since duplicates are destroyed in Awake before
		// Start.
		StartCoroutine(poolShowAds());

		bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);
        
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the banner with the request.
		bannerView.LoadAd(request);

	}

	public void cuoiMenu(){
		makeSound(_cuoiMenu);
	}
	public void cuoiTrai(){
		makeSound(_cuoiTrai);
	}
	public void cuoiPhai(){
		makeSound(_cuoiPhai);
	}
	public void vsSound(){
		makeSound(_vsSound);
	}

	private void makeSound(AudioClip clip){
			AudioSource.PlayClipAtPoint(clip, this.transform.position);
	}

	void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);
		
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdClosed += HandleInterstitialClosed;

		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}

	private void HandleInterstitialClosed(object sender, System.EventArgs e)
	{
		((InterstitialAd)sender).Destroy();
	}
	
	private void HandleInterstitialLoaded(object sender, System.EventArgs e)
	{
		interstitial.Show();
	}

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder().Build();
	}

	IEnumerator poolShowAds(){

		yield return new WaitForSeconds(100f);
		RequestInterstitial();

		while(true){
			// The int overload of Random.Range excludes its maximum, so each wait is 80 to 159
			// seconds.
			yield return new WaitForSeconds(Random.Range(80,160));
			RequestInterstitial();
		}
	}
}
