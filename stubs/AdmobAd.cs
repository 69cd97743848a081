// Stand-in for the AdMob plug-in: an ad service is not rebuilt here; it shows no ad.

/// <summary>Ad service: says it was asked for a banner and shows none.</summary>
public class AdmobAd
{
	static AdmobAd instance = new AdmobAd ();

	public static AdmobAd Instance () {
		return instance;
	}

	public void ShowBannerAd () {
		System.Console.WriteLine ("banner ad asked for: no ad shown");
	}
}
