// Stand-in for Google's mobile ads plug-in (an ad service, not available here): banners and
// interstitials that work through the game's own IAdListener and IGoogleMobileAds*Client
// interfaces, served by StandInAdClient without a network.
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		readonly int width;
		readonly int height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return width + "x" + height;
		}
	}

	public class AdRequest
	{
		Gender gender;
		readonly Dictionary<string, string> extras = new Dictionary<string, string>();

		public class Builder
		{
			readonly AdRequest request = new AdRequest();

			public Builder SetGender(Gender gender)
			{
				request.gender = gender;
				return this;
			}

			public Builder AddExtra(string key, string value)
			{
				request.extras[key] = value;
				return this;
			}

			public AdRequest Build()
			{
				return request;
			}
		}

		public override string ToString()
		{
			return "gender " + gender + string.Concat(extras.Select(e => ", " + e.Key + " " + e.Value));
		}
	}

	// The events both kinds of ad raise through IAdListener.
	public abstract class AdEvents : IAdListener
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<EventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		void IAdListener.FireAdLoaded() { AdLoaded?.Invoke(this, EventArgs.Empty); }
		/// <summary>
		/// Handlers get EventArgs.Empty and the failure message is dropped here, while the plug-in
		/// passes it in AdFailedToLoadEventArgs.
		/// </summary>
		void IAdListener.FireAdFailedToLoad(string message) { AdFailedToLoad?.Invoke(this, EventArgs.Empty); }
		void IAdListener.FireAdOpened() { AdOpened?.Invoke(this, EventArgs.Empty); }
		void IAdListener.FireAdClosing() { AdClosing?.Invoke(this, EventArgs.Empty); }
		void IAdListener.FireAdClosed() { AdClosed?.Invoke(this, EventArgs.Empty); }
		void IAdListener.FireAdLeftApplication() { AdLeftApplication?.Invoke(this, EventArgs.Empty); }
	}

	public class BannerView : AdEvents
	{
		readonly IGoogleMobileAdsBannerClient client;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			client = new StandInAdClient(this);
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public void Show() { client.ShowBannerView(); }
		public void Hide() { client.HideBannerView(); }
		public void Destroy() { client.DestroyBannerView(); }
	}

	public class InterstitialAd : AdEvents
	{
		readonly IGoogleMobileAdsInterstitialClient client;

		public InterstitialAd(string adUnitId)
		{
			client = new StandInAdClient(this);
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public bool IsLoaded() { return client.IsLoaded(); }
		public void Show() { client.ShowInterstitial(); }
		public void Destroy() { client.DestroyInterstitial(); }
	}
}
