// Jobs 1 to 10 of ../shared/JOBS.md: the launch, the screen edges and the main menu.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from Play.Launch, which resets Host, PlayerPrefs, Facebook and the View
/// statics, and then drives the game only through taps, drags and waits on GameScene. Results are
/// read back from Host.reports, a list of strings that the host fakes add for each outside call,
/// and from PlayerPrefs and the active scene objects. The tests share these statics, which is why
/// the assembly turns off parallel runs.
/// </summary>
public class StartTests
{
	[Fact]
	public void Job01_LaunchLoadsStatsStartsServicesAndShowsTheMainMenu()
	{
		GameScene game = Play.Launch();
		// With prefs emptied, the day stat is still -1 at launch; job 3 shows that the day is
		// stored only after play is tapped.
		Assert.Equal(-1, View.stat_dayToday);
		Assert.Contains("android com.ralvoro.dressup.StartService.startServ" + Play.activity, Host.reports);
		Assert.True(game.view.ml_obects[View.m_scene_mainMenu].activeSelf);
		Assert.False(game.view.ml_obects[View.m_scene_chooseLocation].activeSelf);
		Assert.Contains("music plays back_MainMenu at volume 0.3", Host.reports);
		Assert.Contains("android com.ralvoro.google.analytics.GAB.trackSession(com.unity3d.player.UnityPlayer.currentActivity, True)", Host.reports);
		Assert.Contains("android com.ralvoro.google.analytics.GAB.trackScreen(com.unity3d.player.UnityPlayer.currentActivity, Main)", Host.reports);
		foreach (string call in new[] { "bannerInit", "interInit", "serviceInit", "serviceStart" })
			Assert.Contains(Play.google + call + Play.activity, Host.reports);
		// The Serv key is absent after launch and is set to 1 by the first play tap.
		Assert.False(PlayerPrefs.HasKey("Serv"));
		game.Tap("play");
		Assert.Equal(1, PlayerPrefs.GetInt("Serv"));
	}

	[Fact]
	public void Job02_ScreenEdgesSnapTheCupboardLeftAndTheButtonsRight()
	{
		GameScene game = Play.Launch();
		Play.Open(game, View.m_scene_office);
		// The cupboard sits 0.07 inside the left edge at -6.4, while the button group's parent
		// sits on the right edge at 6.4. Both are compared to 3 decimal places.
		Assert.Equal(-6.4f + 0.07f, game.cupboard.obj_cupboard.transform.position.x, 3);
		Assert.Equal(6.4f, game.Find("but_dress").transform.parent.position.x, 3);
	}

	[Fact]
	public void Job03_PlayOpensTheLocationChoiceAndSaves()
	{
		GameScene game = Play.Launch();
		game.Tap("play");
		Assert.Equal(View.m_scene_chooseLocation, View.m_currentScene);
		Assert.Contains("sounds plays player_PushButton at volume 0.4", Host.reports);
		Assert.Contains("music plays back_ChooseLocation at volume 0.3", Host.reports);
		// The chooser builds one entry for each name in GameScene.locations.
		Assert.Equal(GameScene.locations.Length, game.chooseLocation.ml_locations.Count);
		Assert.Equal(View.f_GetDayNow(), PlayerPrefs.GetInt("DayToday"));
		Assert.True(PlayerPrefs.HasKey("SetRating"));
	}

	[Fact]
	public void Job04_SoundTurnsMusicOffAndOnWithTheIcon()
	{
		GameScene game = Play.Launch();
		game.Tap("sound_on");
		Assert.False(game.audio.au_back.isPlaying);
		Assert.Equal("sound_off", Play.Shown(game.Find("but_sound").transform));
		// The reports are cleared so that the exact comparison below proves that turning sound
		// back on adds only the music line.
		Host.reports.Clear();
		game.Tap("sound_off");
		Assert.Equal(new[] { "music plays back_MainMenu at volume 0.3" }, Host.reports);
		Assert.True(game.audio.au_back.isPlaying);
		Assert.Equal("sound_on", Play.Shown(game.Find("but_sound").transform));
	}

	[Fact]
	public void Job05_RateOpensTheStorePage()
	{
		Play.Launch().Tap("rating");
		Assert.Contains(Play.store, Host.reports);
	}

	[Fact]
	public void Job06_MoreOpensTheMakersPage()
	{
		Play.Launch().Tap("ez");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=MiroRen", Host.reports);
	}

	[Fact]
	public void Job07_FacebookLoginShowsLogoutPostAndPhoto()
	{
		GameScene game = Play.Launch();
		game.Tap("fb_login");
		Assert.Contains("facebook init", Host.reports);
		Assert.Contains("facebook login public_profile,email,publish_actions,user_friends", Host.reports);
		Assert.NotNull(game.Find("fb_logout"));
		Assert.NotNull(game.Find("fb_post"));
		// Find returns null here, so the login button is gone from the scene, not just greyed out.
		Assert.Null(game.Find("fb_login"));
		Assert.True(game.task.obj_photo.activeSelf);
		Assert.False(game.task.obj_facebook.activeSelf);
	}

	[Fact]
	public void Job08_FacebookPostSendsTheGamesLink()
	{
		GameScene game = Play.Launch();
		game.Tap("fb_login");
		game.Tap("fb_post");
		// StartsWith is used because the feed text goes on past "Do you like".
		Assert.Contains(Host.reports, r => r.StartsWith("facebook feed https://play.google.com/store/apps/details?id=com.MiroRen.DressUp | Dress Up | Do you like"));
	}

	[Fact]
	public void Job09_FacebookLogoutShowsLoginAgainLater()
	{
		GameScene game = Play.Launch();
		game.Tap("fb_login");
		game.Tap("fb_logout");
		Assert.Contains("facebook logout", Host.reports);
		Assert.Null(game.Find("fb_login"));
		// The login button returns only after a delay, and 0.55 seconds is enough for it to
		// reappear.
		game.Wait(0.55f);
		Assert.NotNull(game.Find("fb_login"));
		Assert.Null(game.Find("fb_post"));
	}

	[Fact]
	public void Job10_ExitQuits()
	{
		Play.Launch().Tap("exit");
		// Quitting both sets Host.quit and adds a "quit" report.
		Assert.True(Host.quit);
		Assert.Contains("quit", Host.reports);
	}
}
