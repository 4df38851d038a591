// Stand-in for the ad service's script: it shows no ads, it prints what the game asks of it.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public BannerView bannerView = new BannerView();

	public void RequestInterstitial() {
		Console.WriteLine("ads: interstitial requested");
	}
}

public class BannerView {
	public bool showing;

	public void Show() {
		showing = true;
		Console.WriteLine("ads: banner shown");
	}

	public void Hide() {
		showing = false;
		Console.WriteLine("ads: banner hidden");
	}
}
