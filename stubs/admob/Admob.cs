// Stands in for the AdMob plug-in: no ads are fetched; each load and show is printed, and an
// interstitial shows only when one was loaded.
using UnityEngine;

namespace admob
{
	public class Admob
	{
		static Admob instance = new Admob();
		bool loaded;

		public static Admob Instance() { return instance; }

		public void loadInterstitial()
		{
			loaded = true;
			Debug.Log("interstitial loaded");
		}

		public void showInterstitial()
		{
			Debug.Log(loaded ? "interstitial shown" : "no interstitial loaded to show");
			loaded = false;
		}
	}
}
