// Jobs 15 to 25 of ../shared/JOBS.md, a location, and the rules its cupboard and girl rest on.
using System.Linq;
using UnityEngine;
using Xunit;

public class LocationTests
{
	/// <summary>
	/// A fresh launch opened straight on the office scene, the starting point for most tests here.
	/// </summary>
	static GameScene Office()
	{
		GameScene game = Play.Launch();
		Play.Open(game, View.m_scene_office);
		return game;
	}

	static Girl_Item Slot(GameScene game, int slot) => game.girl.ml_girl_items[slot];

	/// <summary>
	/// Name of the icon in a cupboard slot, or null for an emptied slot.
	/// </summary>
	static string Icon(GameScene game, int index) => game.cupboard.ml_cupboard_items[index].m_spr.sprite?.name;

	/// <summary>
	/// Vertical local offset of the cupboard's scroll; the office opens with it at 1, so Job18's
	/// drag of 1 gives 2.
	/// </summary>
	static float Scroll(GameScene game) => game.cupboard.tr_scroll.localPosition.y;

	[Fact]
	public void Job15_AnInterstitialLoadsEvery90SecondsAndShowsAtTheNextScreen()
	{
		GameScene game = Play.Launch();
		// With 91 passed to Host.Frame, the interstitial is loaded but held back; it is shown at
		// the next screen, opened here by play.
		Host.Frame(91);
		Assert.Contains(Play.google + "interLoad" + Play.activity, Host.reports);
		Assert.DoesNotContain(Play.google + "interShow" + Play.activity, Host.reports);
		game.Tap("play");
		Assert.Contains(Play.google + "interShow" + Play.activity, Host.reports);
	}

	[Fact]
	public void Job16_EnteringDressesTheGirlOpensHairPlaysMusicSavesAndMakesATask()
	{
		GameScene game = Office();
		Assert.True(game.girl.obj_girl.activeInHierarchy);
		Assert.Equal(-0.637f, game.girlRoot.transform.position.x, 3);
		Assert.Equal("office_dress_1", Play.Shown(Slot(game, Girl.d_dress)));
		Assert.Equal("hair_front_1", Play.Shown(Slot(game, Girl.b_hair_front)));
		Assert.Null(Play.Shown(Slot(game, Girl.d_shoes)));
		Assert.Equal("icon_hair_1", Icon(game, 0));
		Assert.Contains("music plays back_Scene_1 at volume 0.3", Host.reports);
		Assert.Equal(View.m_scene_office, View.m_currentScene);
		Assert.True(PlayerPrefs.HasKey("DayToday"));
		Assert.True(game.girl.m_taskIsRecieved);
		// The task picks one of the office's three dresses, index 0 to 2, the dresses listed in
		// Job17.
		Assert.InRange(Slot(game, Girl.d_dress).m_generatedNum, 0, 2);
	}

	[Fact]
	public void Job17_ACategoryButtonShowsItsIcons()
	{
		GameScene game = Office();
		// Scrolls first, so the check that a category tap resets the scroll to 1 means something.
		game.Drag("icon_hair_1", 0, 1);
		game.Tap("dress");
		Assert.Equal(new[] { "office_dress_1", "office_dress_2", "office_dress_3" }, Enumerable.Range(0, 3).Select(i => Icon(game, i)));
		Assert.Equal(game.cupboard.ml_v_office_dress[1].y, game.cupboard.ml_cupboard_items[1].transform.localPosition.y);
		Assert.Equal(0.45f, game.cupboard.ml_cupboard_items[1].transform.localScale.x);
		Assert.Equal(1, Scroll(game));
		Assert.Contains("sounds plays player_PushButton_Other at volume 0.4", Host.reports);
		// With more dresses than hair, going back to hair empties the slot past the hair icons.
		game.girl.ml_office_dress.Add(new Sprite("office_dress_4"));
		game.cupboard.ml_v_office_dress.Add(new Vector3(1.6f, -4.2f, 0));
		game.Tap("dress");
		game.Tap("hair");
		Assert.Null(Icon(game, 3));
		Assert.Null(game.cupboard.ml_cupboard_items[3].GetComponent<BoxCollider>());
	}

	[Fact]
	public void Job18_DraggingTheCupboardScrollsIt()
	{
		GameScene game = Office();
		game.Drag("icon_hair_1", 0, 1);
		Assert.Equal(2, Scroll(game), 3);
		// It follows the finger as well when the cupboard does not sit at y = 0.
		game.cupboard.obj_cupboard.transform.position += new Vector3(0, 0.5f, 0);
		game.Drag("icon_hair_1", 0, 1);
		Assert.Equal(3, Scroll(game), 3);
	}

	[Fact]
	public void Job19_TappingAnIconDressesTheGirl()
	{
		GameScene game = Office();
		// One hair icon sets both the front and the back hair slots; in the marriage, one swimwear
		// icon likewise fills perch1 and perch2.
		game.Tap("icon_hair_2");
		Assert.Equal("hair_front_2", Play.Shown(Slot(game, Girl.b_hair_front)));
		Assert.Equal("hair_back_2", Play.Shown(Slot(game, Girl.b_hair_back)));
		Assert.Contains("sounds plays player_ChooseDress at volume 1", Host.reports);
		Assert.Contains("particles_0 plays", Host.reports);
		game = Play.Launch();
		Play.Open(game, View.m_scene_marriage);
		game.Tap("swimwear");
		game.Tap("marriage_perch1_2");
		Assert.Equal("marriage_perch1_2", Play.Shown(Slot(game, Girl.d_swimwear1)));
		Assert.Equal("marriage_perch2_2", Play.Shown(Slot(game, Girl.d_swimwear2)));
		Assert.Contains("particles_2 plays", Host.reports);
	}

	/// <summary>For each slot the location starts with but back hair, taps its category and the task's icon.</summary>
	static void DressForTask(GameScene game)
	{
		// Offset of the current scene from the office, used to index both
		// ml_items_on_start_location and GameScene.locations.
		int location = View.m_currentScene - View.m_scene_office;
		foreach (Girl_Item slot in game.girl.ml_girl_items.Skip(1).Where(s => s.ml_items_on_start_location[location]))
		{
			// Substring(5) drops the five-character prefix of the slot name, leaving a category
			// such as hair_front or swimwear1.
			string category = slot.name.Substring(5);
			game.Tap(category == "hair_front" ? "hair" : category == "swimwear1" ? "swimwear" : category);
			// Icon names count from 1 while m_generatedNum counts from 0: in the marriage,
			// swimwear1 with m_generatedNum 1 gives marriage_perch1_2.
			game.Tap((category == "hair_front" ? "icon_hair_" : GameScene.locations[location] + "_" + category.Replace("swimwear", "perch") + "_") + (slot.m_generatedNum + 1));
		}
	}

	[Fact]
	public void Job20_DressingTheTaskOutfitOpensTheTaskWithStars()
	{
		GameScene game = Office();
		DressForTask(game);
		// A finished outfit opens the task at once and clears the received flag until close.
		Assert.True(game.task.obj_task.activeSelf);
		Assert.Contains("sounds plays player_AllRight at volume 1", Host.reports);
		Assert.False(game.girl.m_taskIsRecieved);
		// Stars show 0.2 s in and are gone 2 s later; close then gets a new task, with no
		// exception logged along the way.
		game.Wait(0.2f);
		Assert.StartsWith("stars_", game.girl.m_star_sprren.sprite.name);
		game.Wait(2);
		Assert.Null(game.girl.m_star_sprren.sprite);
		game.Tap("close");
		Assert.True(game.girl.m_taskIsRecieved);
		Assert.DoesNotContain(Host.logs, l => l.Contains("Exception"));
	}

	[Fact]
	public void TheMarriageTaskCanBeFinishedByTaps()
	{
		GameScene game = Play.Launch();
		Play.Open(game, View.m_scene_marriage);
		DressForTask(game);
		Assert.True(game.task.obj_task.activeSelf);
	}

	[Fact]
	public void Job21_ReadyPutsACopyOfTheGirlOnTheTaskPanel()
	{
		GameScene game = Office();
		game.Tap("ready");
		Assert.True(game.task.obj_task.activeSelf);
		Assert.Equal(1, game.girlForTask.transform.childCount);
		Assert.False(game.girlRoot.activeSelf);
		Assert.True(View.m_taskIsTurnedOn);
	}

	[Fact]
	public void Job22_CloseHidesTheTaskAndShowsTheGirlAgain()
	{
		GameScene game = Office();
		game.Tap("ready");
		game.Tap("close");
		Assert.False(game.task.obj_task.activeSelf);
		Assert.Equal(0, game.girlForTask.transform.childCount);
		Assert.True(game.girlRoot.activeSelf);
	}

	[Fact]
	public void Job23_TaskFacebookLogsIn()
	{
		GameScene game = Office();
		game.Tap("ready");
		game.Tap("facebook");
		Assert.Contains("facebook login public_profile,email,publish_actions,user_friends", Host.reports);
		Assert.True(game.task.obj_photo.activeSelf);
	}

	[Fact]
	public void Job24_PhotoPostsTheScreenAndSwapsBack()
	{
		GameScene game = Office();
		game.Tap("ready");
		game.Tap("facebook");
		Vector3 girl = game.girlRoot.transform.position, place = game.girlForTask.transform.position;
		game.Tap("photo");
		// The posted image is the blank PNG from Texture2D.EncodeToPNG, so only a byte count of
		// four or more digits is matched.
		Assert.Matches(@"^facebook POST me/photos: image \d{4,} bytes, message Hi$", Host.reports.Last());
		// After the photo, the culling mask is back at -1 and both positions are as before.
		Assert.Equal(-1, game.view.mc_camera_sec.cullingMask);
		Assert.Equal(girl.x, game.girlRoot.transform.position.x);
		Assert.Equal(place.x, game.girlForTask.transform.position.x);
	}

	[Fact]
	public void Job25_BackGoesToTheChoiceAndTheNextLocationGetsANewTask()
	{
		GameScene game = Office();
		game.Tap("back");
		Assert.Equal(View.m_scene_chooseLocation, View.m_currentScene);
		// Leaving drops the task; entering a location again makes a new one.
		Assert.False(game.girl.m_taskIsRecieved);
		game.Tap("location_office");
		Assert.True(game.girl.m_taskIsRecieved);
	}

	[Fact]
	public void CupboardClampsItsScrollCancelsDraggedTapsAndEmptiesUnusedSlots()
	{
		GameScene game = Office();
		// Dragging from icon_hair_2 scrolls from 1 to 4 and, being more than a tap, leaves the
		// hair unchanged.
		game.Drag("icon_hair_2", 0, 3);
		Assert.Equal(4, Scroll(game), 3);
		Assert.Equal("hair_front_1", Play.Shown(Slot(game, Girl.b_hair_front)));
		// Scroll is clamped: down by 5 stops at 1, up by 10 stops at 7.69.
		game.Drag("icon_hair_2", 0, -5);
		Assert.Equal(1, Scroll(game));
		game.Drag("icon_hair_1", 0, 10);
		Assert.Equal(7.69f, Scroll(game));
		// Flowers leave slot 2 empty in both item lists, without a collider.
		game.Tap("flowers");
		Assert.Null(Icon(game, 2));
		Assert.Null(game.cupboard.ml_cupboard_items1[2].m_spr.sprite);
		Assert.Null(game.cupboard.ml_cupboard_items[2].GetComponent<BoxCollider>());
	}

	[Fact]
	public void GirlCountsOnlyVisibleSlotsAndDrawsShopSlotsInItsOrder()
	{
		GameScene game = Office();
		// Every slot's m_ml_index is set to its task index; then the shoes, not shown in the
		// office, get another m_generatedNum, so the check turns on the dress alone.
		foreach (Girl_Item slot in game.girl.ml_girl_items)
			slot.m_ml_index = slot.m_generatedNum;
		Slot(game, Girl.d_shoes).m_generatedNum = 1;
		Slot(game, Girl.d_dress).m_ml_index = Slot(game, Girl.d_dress).m_generatedNum + 1;
		game.girl.f_ifCurrentDressedOn();
		Assert.False(game.task.obj_task.activeSelf);
		Slot(game, Girl.d_dress).m_ml_index--;
		game.girl.f_ifCurrentDressedOn();
		Assert.True(game.task.obj_task.activeSelf);

		game = Play.Launch();
		// Sorting orders follow the location: 10 and 9 for the down and dress slots in the shop, 9
		// and 7 after moving to the office.
		Play.Open(game, View.m_scene_shop);
		Assert.Equal(new[] { 10, 9 }, new[] { Girl.d_down, Girl.d_dress }.Select(s => Slot(game, s).GetComponent<SpriteRenderer>().sortingOrder));
		game.Tap("back");
		// A drag of 3 to the right brings the carousel back to the end where the office is.
		game.Drag("location_shop", 3, 0, 400);
		game.Tap("location_office");
		Assert.Equal(new[] { 9, 7 }, new[] { Girl.d_down, Girl.d_dress }.Select(s => Slot(game, s).GetComponent<SpriteRenderer>().sortingOrder));
	}
}
