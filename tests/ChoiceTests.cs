// Jobs 11 to 14 of ../shared/JOBS.md, the location choice, and the rules its carousel rests on.
using System.Globalization;
using UnityEngine;
using Xunit;

public class ChoiceTests
{
	/// <summary>
	/// Horizontal local offset of the carousel strip; the snapping tests expect it to stop at
	/// multiples of -1.5, from 0 at one end to -6 at the other.
	/// </summary>
	static float Strip(GameScene game) => game.chooseLocation.obj_scroll.localPosition.x;

	[Fact]
	public void Job11_DraggingTheCarouselSnapsToASlot()
	{
		GameScene game = Play.Launch();
		game.Tap("play");
		// A leftward drag of 1.2 snaps one slot on, to -1.5, and the location in that slot becomes
		// the one that can be pushed.
		game.Drag("location_office", -1.2f, 0);
		Assert.Equal(-1.5f, Strip(game), 0.1f);
		Assert.True(game.chooseLocation.ml_locations[1].m_isCanPushed);
		Assert.False(game.chooseLocation.ml_locations[0].m_isCanPushed);
		// Pulled past either end, it settles back at that end.
		game.Drag("location_marriage", 2, 0, 400);
		Assert.Equal(0, Strip(game), 0.1f);
		game.Drag("location_office", -7, 0, 400);
		Assert.Equal(-6, Strip(game), 0.1f);
	}

	[Fact]
	public void Job12_OnlyTheCentredLocationOpens()
	{
		GameScene game = Play.Launch();
		game.Tap("play");
		game.Tap("location_marriage");
		Assert.Equal(View.m_scene_chooseLocation, View.m_currentScene);
		game.Tap("location_office");
		Assert.Equal(View.m_scene_office, View.m_currentScene);
	}

	[Fact]
	public void Job13_RatingPanelSpeaksTheLanguageAndRatesNow()
	{
		GameScene game = Play.Launch();
		game.Tap("play");
		CultureInfo culture = CultureInfo.CurrentUICulture;
		try
		{
			// Application.systemLanguage reads this culture: "de" gives the English name German,
			// which parses to SystemLanguage.German; "ja" gives Japanese, which the enum lacks, so
			// it becomes Unknown and the English caption is expected.
			CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
			game.Tap("rating");
			Assert.Equal("caption_de", game.view.mc_ocenka.spr_nadpis.sprite.name);
			game.Tap("later");
			Assert.Null(game.Find("but_later"));
			CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
			game.Tap("rating");
			Assert.Equal("caption_en", game.view.mc_ocenka.spr_nadpis.sprite.name);
		}
		finally
		{
			// Restored in finally so that a failed assertion does not leave the culture changed
			// for later code on this thread.
			CultureInfo.CurrentUICulture = culture;
		}
		game.Tap("now");
		Assert.Null(game.Find("but_now"));
		Assert.Equal(1, PlayerPrefs.GetInt("SetRating"));
		Assert.Contains(Play.store, Host.reports);
	}

	[Fact]
	public void Job14_BackButtonGoesToTheMainMenu()
	{
		GameScene game = Play.Launch();
		game.Tap("play");
		game.Tap("back");
		Assert.Equal(View.m_scene_mainMenu, View.m_currentScene);
		Assert.NotNull(game.Find("but_play"));
	}

	[Fact]
	public void CarouselSnapsByFlickOrNearestAndNeverPastTheLastOpenLocation()
	{
		GameScene game = Play.Launch();
		game.Tap("play");
		game.Drag("location_office", -0.5f, 0);
		Assert.Equal(-1.5f, Strip(game), 0.1f);
		// After a flick, a tap on empty space snaps to the nearest slot, not by the old flick.
		game.Tap("location_marriage");
		game.Tap("back");
		// A press and a release at screen point (10, 10), on empty space, with one frame between
		// them.
		Input.Set(true, false, new Vector3(10, 10, 0));
		Host.Frame(GameScene.frame);
		Input.Set(false, true, new Vector3(10, 10, 0));
		game.Wait(1.5f);
		Assert.Equal(-1.5f, Strip(game), 0.1f);
		game.Drag("location_marriage", 0.5f, 0, 400);
		Assert.Equal(-1.5f, Strip(game), 0.1f);
		// From -1.5, a further -4.3 would end near -5.8; the strip must settle at -6, the end the
		// test name calls the last open location.
		game.Drag("location_marriage", -4.3f, 0);
		Assert.Equal(-6f, Strip(game), 0.1f);
	}

	[Fact]
	public void DraggingALocationMoreThanATapCancelsIt()
	{
		GameScene game = Play.Launch();
		game.Tap("play");
		// A 0.1 drag counts as more than a tap and keeps the choice screen; a 0.01 drag still
		// opens the office.
		game.Drag("location_office", -0.1f, 0, 200);
		Assert.Equal(View.m_scene_chooseLocation, View.m_currentScene);
		game.Drag("location_office", -0.01f, 0, 20);
		Assert.Equal(View.m_scene_office, View.m_currentScene);
	}
}
