namespace Ralvoro.Google.Analytics {
	using UnityEngine;
	/// <summary>
	/// The maker's analytics, reached through its Android plug-in the way View starts its service.
	/// </summary>
	public static class GAB {
		private static void f_callPlugin(string _method, object _value) {
			AndroidJavaClass plugin = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject obj = plugin.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass pluginClass = new AndroidJavaClass("com.ralvoro.google.analytics.GAB");
			pluginClass.CallStatic(_method, obj, _value);
		}

		/// <summary>
		/// True when the session starts, false when it ends.
		/// </summary>
		public static void f_Track_Session(bool _start) {
			f_callPlugin("trackSession", _start);
		}

		public static void f_Track_ScreenMain() {
			f_callPlugin("trackScreen", "Main");
		}
	}
}
