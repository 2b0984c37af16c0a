// Jobs 26 to 32 of ../shared/JOBS.md, and the rules of sound, saving and Facebook the jobs rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EverywhereTests
{
	[Fact]
	public void Job26_TheBackKeyStepsBackFromEveryScreen()
	{
		GameScene game = Play.Launch();
		Play.Open(game, View.m_scene_office);
		game.Tap("ready");
		// Back first closes the task panel: the girl must show again and the copy under
		// girlForTask must be cleared, while the scene stays the office.
		game.Back();
		Assert.False(game.task.obj_task.activeSelf);
		Assert.True(game.girlRoot.activeSelf);
		Assert.Equal(0, game.girlForTask.transform.childCount);
		Assert.Equal(View.m_scene_office, View.m_currentScene);
		game.Back();
		Assert.Equal(View.m_scene_chooseLocation, View.m_currentScene);
		game.Tap("rating");
		game.Back();
		Assert.Null(game.Find("but_later"));
		Assert.Equal(View.m_scene_chooseLocation, View.m_currentScene);
		game.Back();
		Assert.Equal(View.m_scene_mainMenu, View.m_currentScene);
		Assert.False(Host.quit);
		// From the main menu, Back quits; Application.Quit saves PlayerPrefs and sets Host.quit.
		game.Back();
		Assert.True(Host.quit);
	}

	[Fact]
	public void AnOpenPanelTakesTheTapsMeantForWhatLiesUnderIt()
	{
		GameScene game = Play.Launch();
		Play.Open(game, View.m_scene_office);
		game.Tap("ready");
		// With the task panel open, taps on back and ready must not reach the office behind it:
		// the scene stays and no second copy is added.
		game.Tap("back");
		game.Tap("ready");
		Assert.Equal(View.m_scene_office, View.m_currentScene);
		Assert.Equal(1, game.girlForTask.transform.childCount);
		game.Tap("close");
		game.Tap("back");
		// The rating panel over the choice screen likewise keeps location_office from opening.
		game.Tap("rating");
		game.Tap("location_office");
		Assert.Equal(View.m_scene_chooseLocation, View.m_currentScene);
	}

	[Fact]
	public void Job27_RemovingAdsHidesTheBannerAndLaterLaunchesSetUpNone()
	{
		GameScene game = Play.Launch();
		// Buying ad removal stores admob as 0 and hides the banner; the relaunch that keeps
		// PlayerPrefs must then init neither the banner nor the interstitial.
		game.view.f_Buy_Admob();
		Assert.Equal(0, PlayerPrefs.GetInt("admob"));
		Assert.Contains(Play.google + "bannerHide" + Play.activity, Host.reports);
		game.Back();
		Play.Launch(keepPrefs: true);
		Assert.DoesNotContain(Play.google + "bannerInit" + Play.activity, Host.reports);
		Assert.DoesNotContain(Play.google + "interInit" + Play.activity, Host.reports);
	}

	[Fact]
	public void Job28_AnItemRisesSpinsAndFadesUntilAbove1Point4()
	{
		Ani_Item item = Play.Launch().anime.ml_ani_items[0];
		item.f_speedHighter();
		item.f_startData();
		Host.Frame(GameScene.frame);
		Assert.Equal(-15, item.transform.rotation.eulerAngles.z);
		// Capped at 200 frames, so an item that never stops fails the assertion instead of looping
		// forever.
		for (int i = 0; i < 200 && item.isMoving; i++)
			Host.Frame(GameScene.frame);
		Assert.False(item.isMoving);
		Assert.InRange(item.transform.position.y, 1.4f, 1.5f);
		Assert.True(item.m_spr.color.a < 1);
	}

	[Fact]
	public void Job29_UserInfoFillsTheProfile()
	{
		GameScene game = Play.Launch();
		game.Tap("fb_login");
		game.fb.FB_UserInfo();
		Assert.Equal(FB.UserId, game.fb.md_UserInfo["id"]);
		Assert.Equal("Player", game.fb.md_UserInfo["first_name"]);
	}

	[Fact]
	public void Job30_FriendRequestsAreSent()
	{
		GameScene game = Play.Launch();
		game.Tap("fb_login");
		game.fb.FB_AddFriends();
		game.fb.FB_AddFriend(new[] { "7" });
		Assert.Contains("facebook request Add Friends: FriendsMessage, filters [\"all\"], at most 21", Host.reports);
		Assert.Contains("facebook request Add Friend: FriendsMessage, filters [\"all\"], at most any", Host.reports);
	}

	[Fact]
	public void Job31_ScoresAreReadEntryByEntryAndAMalformedOneIsLogged()
	{
		GameScene game = Play.Launch();
		// Logs are counted first: two well-formed entries and an empty data list must add no log
		// line.
		int logs = Host.logs.Count;
		game.fb.GetScoreCallBack(new FBResult("{\"data\":[{\"user\":{\"id\":\"1\"},\"score\":5},{\"user\":{\"id\":\"2\"},\"score\":3}]}"));
		game.fb.OnScore(new FBResult("{\"data\":[]}"));
		Assert.Equal(logs, Host.logs.Count);
		// The second entry has no user, and the last log line must name that key.
		game.fb.GetScoreCallBack(new FBResult("{\"data\":[{\"user\":{\"id\":\"1\"}},{\"score\":3}]}"));
		Assert.Contains("'user'", Host.logs.Last());
	}

	[Fact]
	public void Job32_PressedItemsShrinkAndComeBackOnRelease()
	{
		GameScene game = Play.Launch();
		GameObject play = game.Find("but_play");
		// Host.ScreenPoint gives the button's screen position, so a press and a release over it
		// scale x to 0.93 and back to 1.
		Input.Set(true, false, Host.ScreenPoint(play));
		Host.Frame(GameScene.frame);
		Assert.Equal(0.93f, play.transform.localScale.x);
		Input.Set(false, true, Host.ScreenPoint(play));
		Host.Frame(GameScene.frame);
		Assert.Equal(1, play.transform.localScale.x);
		// Pushable items built bare, outside any scene: Button_Item shrinks to 0.93, the board
		// items to 0.97.
		var button = new GameObject("button").AddComponent<Button_Item>();
		button.f_buttonDown();
		Assert.Equal(0.93f, button.transform.localScale.z);
		button.f_buttonUp();
		Assert.Equal(1, button.transform.localScale.z);
		var board = new GameObject("board");
		Board_item item = board.AddComponent<Board_item>();
		Board_Menu_Item menuItem = new GameObject("menu").AddComponent<Board_Menu_Item>();
		item.pushDown();
		menuItem.pushDown();
		Assert.Equal(new[] { 0.97f, 0.97f }, new[] { item.transform.localScale.x, menuItem.transform.localScale.y });
		item.pushUp();
		menuItem.pushUp();
		Assert.Equal(new[] { 1f, 1f }, new[] { item.transform.localScale.x, menuItem.transform.localScale.y });
	}

	[Fact]
	public void WithSoundOffNothingPlaysAndTheCurrentMusicGoesOn()
	{
		GameScene game = Play.Launch();
		game.Tap("play");
		Audio.m_isTurnedOn = false;
		// Reports are cleared so that only what Back causes is checked: no sound may play, while
		// the choice music that is already playing goes on.
		Host.reports.Clear();
		game.Back();
		Assert.DoesNotContain(Host.reports, r => r.Contains(" plays "));
		Assert.True(game.audio.au_back.isPlaying);
		Assert.Equal("back_ChooseLocation", game.audio.au_back.clip.name);
	}

	[Fact]
	public void SavingKeepsTheFirstDaySkipsTheMainMenuAndStartsTheServiceOnce()
	{
		GameScene game = Play.Launch();
		game.Tap("play");
		// A later first day is saved by hand; the relaunch with kept prefs must not overwrite it
		// on entering the choice screen, nor report startServ again.
		PlayerPrefs.SetInt("DayToday", 5);
		PlayerPrefs.Save();
		game = Play.Launch(keepPrefs: true);
		Assert.DoesNotContain(Host.reports, r => r.Contains("startServ"));
		game.Tap("play");
		Assert.Equal(5, PlayerPrefs.GetInt("DayToday"));
		Assert.Equal(1, PlayerPrefs.GetInt("Serv"));
		// Though the static rating flag is set, Back must leave SetRating stored as 0.
		View.stat_setRating = 1;
		game.Back();
		Assert.Equal(0, PlayerPrefs.GetInt("SetRating"));
	}

	[Fact]
	public void FacebookLoginWhileLoggedInLogsInAgainAndAfterLogoutWaitsForInit()
	{
		GameScene game = Play.Launch();
		game.Tap("fb_login");
		Host.reports.Clear();
		// A login while logged in reports a logout first, then the login with its four
		// permissions.
		game.fb.FB_Login();
		Assert.Equal(new[] { "facebook logout", "facebook login public_profile,email,publish_actions,user_friends" }, Host.reports);
		game.Tap("fb_logout");
		Host.reports.Clear();
		// After logout, a login reports nothing and IsLoggedIn stays false until FB_Init runs.
		game.fb.FB_Login();
		Assert.Empty(Host.reports);
		Assert.False(FB.IsLoggedIn);
		game.fb.FB_Init();
		Assert.True(FB.IsLoggedIn);
	}
}
