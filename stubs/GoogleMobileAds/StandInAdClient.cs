// Stand-in for the ads plug-in's native client (an ad service, not available here): loads at once
// without a network, reports each event back through the listener and writes what a player would
// see. A shown interstitial is closed by the stand-in user straight away.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	internal class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		readonly IAdListener listener;
		string ad;
		bool loaded;

		public StandInAdClient(IAdListener listener)
		{
			this.listener = listener;
		}

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			ad = "banner " + adSize + " at " + position + " (" + adUnitId + ")";
		}

		public void CreateInterstitialAd(string adUnitId)
		{
			ad = "interstitial (" + adUnitId + ")";
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Debug.Log("ads: " + ad + " loaded, " + request);
			listener.FireAdLoaded();
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void ShowBannerView()
		{
			Debug.Log("ads: " + ad + " shown");
		}

		public void HideBannerView()
		{
			Debug.Log("ads: " + ad + " hidden");
		}

		public void DestroyBannerView()
		{
			Remove();
		}

		public void ShowInterstitial()
		{
			Debug.Log("ads: " + ad + " shown");
			listener.FireAdOpened();
			Debug.Log("ads: " + ad + " closed by the user");
			listener.FireAdClosing();
			listener.FireAdClosed();
		}

		public void DestroyInterstitial()
		{
			Remove();
		}

		void Remove()
		{
			loaded = false;
			Debug.Log("ads: " + ad + " destroyed");
		}
	}
}
