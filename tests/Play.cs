// The tests' own start: a fresh launch of the game as the example builds it, and the way to a location.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public const string store = "open https://play.google.com/store/apps/details?id=com.MiroRen.DressUp";
	public const string google = "android com.ralvoro.google.ManagerGoogle.";
	public const string activity = "(com.unity3d.player.UnityPlayer.currentActivity)";

	/// <summary>A new process: PlayerPrefs emptied unless kept, a fixed seed, the game's static
	/// fields as a fresh launch has them, and nobody signed in to Facebook.</summary>
	public static GameScene Launch(bool keepPrefs = false)
	{
		FB.Logout();
		Host.Reset();
		if (!keepPrefs)
			PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(3);
		View.m_currentScene = View.m_scene_mainMenu;
		View.m_taskIsTurnedOn = View.m_ocenkaIsTurnedOn = false;
		Audio.m_isTurnedOn = true;
		return new GameScene();
	}

	/// <summary>Play, a slow drag of the strip to the location, and a tap on it.</summary>
	public static void Open(GameScene game, int scene)
	{
		game.Tap("play");
		if (scene > View.m_scene_office)
			game.Drag("location_office", -1.5f * (scene - View.m_scene_office), 0, 400);
		game.Tap("location_" + GameScene.locations[scene - View.m_scene_office]);
	}

	public static string Shown(Component component) => component.GetComponent<SpriteRenderer>().sprite?.name;
}
