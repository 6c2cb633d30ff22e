// Stand-in for Google's ad plug-in (GoogleMobileAds.Api), the parts the menu calls: no ad is served
// here, each call prints what it is asked to do.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class BannerView {
		string _adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			_adUnitId = adUnitId;
			Debug.Log ("banner " + adUnitId + " made at the " + position);
		}

		public void LoadAd (AdRequest request) { Debug.Log ("banner " + _adUnitId + " loads an ad"); }
		public void Show () { Debug.Log ("banner " + _adUnitId + " shown"); }
		public void Hide () { Debug.Log ("banner " + _adUnitId + " hidden"); }
		public void Destroy () { Debug.Log ("banner " + _adUnitId + " destroyed"); }
	}
}
