using UnityEngine;

/// <summary>
/// The maker's ads, billing and store calls. Ads and billing go to its Android plug-in, which answers
/// a purchase by calling View.f_Buy_Admob; the store pages open by address.
/// </summary>
public static class ManagerGoogle {
	private const string m_store = "https://play.google.com/store/apps/";

	private static void f_callPlugin(string _method) {
		AndroidJavaClass plugin = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj = plugin.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.ralvoro.google.ManagerGoogle");
		pluginClass.CallStatic(_method, obj);
	}

	public static void f_BannerInit() {
		f_callPlugin("bannerInit");
	}

	public static void f_BannerHide() {
		f_callPlugin("bannerHide");
	}

	public static void f_InterInit() {
		f_callPlugin("interInit");
	}

	public static void f_InterLoad() {
		f_callPlugin("interLoad");
	}

	public static void f_InterShow() {
		f_callPlugin("interShow");
	}

	public static void f_ServiceInit() {
		f_callPlugin("serviceInit");
	}

	public static void f_ServiceStart() {
		f_callPlugin("serviceStart");
	}

	/// <summary>
	/// The game's own store page, the one the Facebook wall post links.
	/// </summary>
	public static void f_AssessYourGoogle() {
		Application.OpenURL(m_store + "details?id=com.MiroRen.DressUp");
	}

	/// <summary>
	/// The maker's page in the same store.
	/// </summary>
	public static void f_AssessYourSite() {
		Application.OpenURL(m_store + "developer?id=MiroRen");
	}
}
