// The engine's part, done by the example: builds the objects the game's Unity scene would hold,
// wires them as the inspector would, loads them on the stand-in engine and feeds the player's input
// frame by frame. Art is blank placeholders, named for what they stand for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class GameScene
{
	public const float frame = 0.02f;

	/// <summary>Locations 2 to 7 and the categories the Girl and CupBoard tables hold for each.</summary>
	public static readonly string[] locations = { "office", "marriage", "shop", "bowling", "beach", "disco" };
	static readonly int[][] m_categories = { new[] { 7, 6, 5, 1 }, new[] { 7, 4, 8, 3 }, new[] { 7, 5, 3, 2, 4 }, new[] { 7, 5, 2 }, new[] { 7, 5, 2 }, new int[0] };
	/// <summary>The category buttons, indexed by Scene's m_but_ constants.</summary>
	static readonly string[] m_categoryNames = { "", "earrings_necklaces", "shoes", "down", "up", "dress", "flowers", "hair", "swimwear" };

	public readonly View view;
	public readonly Girl girl;
	public readonly CupBoard cupboard;
	public readonly ChooseLocation chooseLocation;
	public readonly Audio audio;
	public readonly ManagerFB fb;
	public readonly Anime anime;
	public readonly Task task;
	public readonly GameObject girlRoot, girlForTask;

	public GameScene()
	{
		var camera = Make("Main Camera", null, 0, 0, -5);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 3.6f;
		// A panel's collider covers the whole screen, so that a tap reaches only its own buttons.
		var wholeScreen = new Vector3(7.2f * UnityEngine.Screen.width / UnityEngine.Screen.height, 7.2f, 1);
		var scripts = Make("scripts");
		scripts.tag = "scripts";
		view = scripts.AddComponent<View>();
		audio = scripts.AddComponent<Audio>();
		fb = scripts.AddComponent<ManagerFB>();
		DB db = scripts.AddComponent<DB>();
		girl = scripts.AddComponent<Girl>();
		cupboard = scripts.AddComponent<CupBoard>();
		anime = scripts.AddComponent<Anime>();
		view.mc_camera_sec = Make("camera_sec", null, 0, 0, -5).AddComponent<Camera>();
		view.mc_audio = girl.mc_audio = audio;
		view.mc_fb = fb;
		view.mc_girl = girl;
		view.mc_cupboard = cupboard;

		audio.au_back = Make("music", scripts.transform).AddComponent<AudioSource>();
		audio.au_player = Make("sounds", scripts.transform).AddComponent<AudioSource>();
		audio.ml_clips_back = Clips("clip_back_");
		audio.ml_clips_player = Clips("clip_player_");

		// The main menu: eight buttons, in the order of MainMenu's constants.
		var menu = Make("main_menu");
		MainMenu mainMenu = view.mc_mainmenu = menu.AddComponent<MainMenu>();
		mainMenu.mc_audio = audio;
		mainMenu.mc_view = view;
		string[] buttons = { "play", "ez", "rating", "sound_on", "fb_login", "fb_post", "fb_logout", "exit" };
		for (int i = 0; i < buttons.Length; i++)
			Make("but_" + buttons[i].Replace("_on", ""), menu.transform, -4.2f + 1.2f * i, -2.5f, -0.5f, buttons[i], "main_menu").AddComponent<MainMenu_Item>().m_index = i;
		mainMenu.ml_but_sound = new List<Sprite> { new Sprite("sound_on"), new Sprite("sound_off") };
		mainMenu.obj_fbInit = menu.transform.GetChild(4).gameObject;
		mainMenu.obj_WallPost = menu.transform.GetChild(5).gameObject;
		mainMenu.obj_fbExit = menu.transform.GetChild(6).gameObject;
		mainMenu.obj_WallPost.SetActive(false);
		mainMenu.obj_fbExit.SetActive(false);

		// The location choice: the strip, the back and rating buttons and the rating panel.
		var choice = Make("choose_location");
		chooseLocation = view.mc_choose_location = choice.AddComponent<ChooseLocation>();
		chooseLocation.mc_view = view;
		chooseLocation.mc_audio = audio;
		chooseLocation.m_scroll = chooseLocation.obj_scroll = Make("strip", choice.transform, 0, 0.3f).transform;
		chooseLocation.m_startPos = new Vector3(0, 0.3f, 0);
		chooseLocation.ml_spr_locations = locations.Select(l => new Sprite("location_" + l, 1.2f, 1.2f)).ToList();
		chooseLocation.obj_location = Make("location", null, 0, 0, 0, null, "choose_location");
		var locationItem = chooseLocation.obj_location.AddComponent<ChooseLocation_Item>();
		locationItem.m_location = chooseLocation.obj_location.AddComponent<SpriteRenderer>();
		chooseLocation.obj_location.GetComponent<BoxCollider>().size = new Vector3(1.2f, 1.2f, 1);
		Button("but_back", choice.transform, -5.5f, 3, Scene.m_but_back);
		Make("but_rating", choice.transform, 5.5f, 3, -0.5f, "rating", "rating");
		var rating = Make("rating_panel", choice.transform, 0, 0, -2, "rating_panel", "Untagged");
		rating.GetComponent<BoxCollider>().size = wholeScreen;
		rating.SetActive(false);
		Ocenka ocenka = view.mc_ocenka = chooseLocation.mc_ocenka = rating.AddComponent<Ocenka>();
		ocenka.obj_ocenka = rating;
		ocenka.mc_view = view;
		ocenka.mc_chooselocation = chooseLocation;
		ocenka.spr_nadpis = Make("caption", rating.transform, 0, 1, -0.1f).AddComponent<SpriteRenderer>();
		ocenka.ml_nadpisi = new[] { "de", "fr", "id", "it", "pt", "ru", "es", "en" }.Select(l => new Sprite("caption_" + l)).ToList();
		Button("but_later", rating.transform, -1, -1, 158, "ocenka");
		Button("but_now", rating.transform, 1, -1, 159, "ocenka");
		view.ml_obects = new List<GameObject> { menu, choice };

		// The girl, her ten slots in the order of Girl's constants, and where her copy goes.
		girlRoot = Make("girl");
		girl.obj_girl = Make("obj_girl", girlRoot.transform);
		string[] slots = Constants(typeof(Girl), "");
		for (int slot = 0; slot < slots.Length; slot++)
		{
			var item = Make("girl_" + slots[slot].Substring(2), girl.obj_girl.transform).AddComponent<Girl_Item>();
			item.m_spr_ren = item.gameObject.AddComponent<SpriteRenderer>();
			// Slot 9, the second half of marriage's two-part item, has no choice of its own: it takes
			// slot 8's (Girl.f_setSprite). So it is no location's start slot, and shows when slot 8 is picked.
			item.ml_items_on_start_location = m_categories.Select(c => slot == Girl.b_hair_back || slot == Girl.b_hair_front || c.Contains(slot)).ToList();
			girl.ml_girl_items.Add(item);
		}
		Fill(girl, 0);
		girl.ml_vectors = locations.Select(l => Vector3.zero).ToList();

		// The cupboard with its scroll and the icon prefab.
		var cupboardObject = Make("obj_cupboard");
		cupboardObject.AddComponent<Autoborder>();
		cupboard.obj_cupboard = cupboardObject;
		cupboard.tr_scroll = Make("scroll", cupboardObject.transform).transform;
		cupboard.girl = girlRoot;
		cupboard.mc_girl = girl;
		cupboard.obj_cupboard_item = Make("obj_cupboard_item");
		cupboard.obj_cupboard_item.tag = "obj_cupboard_item";
		cupboard.obj_cupboard_item.AddComponent<CupBoard_Item>().m_spr = cupboard.obj_cupboard_item.AddComponent<SpriteRenderer>();
		cupboard.ml_spr_hair = Sprites("icon_hair", 3);
		cupboard.ml_spr_hair1 = Sprites("icon_hair_back", 3);
		cupboard.ml_spr_swimwear = Sprites("icon_swimwear", 2);
		cupboard.ml_spr_flowers = Sprites("icon_flowers", 2);
		Fill(cupboard, 1.6f);

		// The task panel: close, facebook and photo, the stars and the place for the girl's copy.
		var taskPanel = Make("obj_task", null, 0, 0, -2, "task_panel", "Untagged");
		taskPanel.GetComponent<BoxCollider>().size = wholeScreen;
		taskPanel.SetActive(false);
		task = view.mc_task = girl.mc_task = taskPanel.AddComponent<Task>();
		task.obj_task = taskPanel;
		task.mc_girl = girl;
		task.mc_view = view;
		Button("but_close", taskPanel.transform, 3, 2.5f, 25);
		task.obj_facebook = Button("but_facebook", taskPanel.transform, -1, -2.5f, 26);
		task.obj_photo = Button("but_photo", taskPanel.transform, 1, -2.5f, 27);
		task.obj_photo.SetActive(false);
		girlForTask = Make("girl_for_task", taskPanel.transform, -2, 0, -0.2f);
		task.girl = view.girl = girlForTask;
		task.ready_girl = view.ready_girl = girlRoot;
		girl.m_star_sprren = Make("stars", taskPanel.transform, 2, 0, -0.3f).AddComponent<SpriteRenderer>();

		// The particles, their reference sprite and the floating item prefab.
		girl.mc_anime = anime;
		anime.par_trans = Make("ani_items").transform;
		anime.obj_game = Make("ani_item");
		anime.obj_game.AddComponent<Ani_Item>().m_spr = anime.obj_game.AddComponent<SpriteRenderer>();
		anime.spr = girl.ml_girl_items[Girl.d_dress].m_spr_ren;
		ParticleSystem[] particles = Enumerable.Range(0, 7).Select(i => Make("particles_" + i).AddComponent<ParticleSystem>()).ToArray();
		foreach (ParticleSystem system in particles)
			system.gameObject.AddComponent<Renderer>();
		(anime.ps, anime.ps1, anime.ps2, anime.ps3, anime.ps4, anime.ps5, anime.ps6) = (particles[0], particles[1], particles[2], particles[3], particles[4], particles[5], particles[6]);

		// The locations, each with its category buttons (snapped to the right edge), back and ready.
		for (int n = 0; n < locations.Length; n++)
		{
			var location = Make(locations[n], null, 0, 0, 0.5f, locations[n] + "_background", null);
			location.SetActive(false);
			Scene scene = location.AddComponent<Scene>();
			(scene.mc_girl, scene.mc_view, scene.mc_db, scene.mc_cupboard, scene.mc_audio) = (girl, view, db, cupboard, audio);
			scene.girl_ready = girlRoot;
			scene.girl_for_task = girlForTask;
			var column = Make("buttons", location.transform);
			column.AddComponent<Autoborder>().me_autoborder = Autoborder.Autoborber.Right;
			for (int k = 0; k < m_categories[n].Length; k++)
				Button("but_" + m_categoryNames[m_categories[n][k]], column.transform, -0.6f, 2.8f - 0.9f * k, m_categories[n][k]);
			Button("but_back", location.transform, 4.2f, -3, Scene.m_but_back);
			Make("but_ready", location.transform, 5.5f, -3, -0.5f, "ready", "task_but");
			view.ml_obects.Add(location);
		}

		Host.Load(new[] { camera, scripts, view.mc_camera_sec.gameObject, girlRoot, cupboardObject, taskPanel, anime.par_trans.gameObject }
			.Concat(particles.Select(p => p.gameObject)).Concat(view.ml_obects).ToArray());
		Host.Frame(frame);
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string sprite = null, string tag = null)
	{
		var obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.transform.localPosition = new Vector3(x, y, z);
		if (sprite != null)
			obj.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
		if (tag != null)
		{
			obj.tag = tag;
			obj.AddComponent<BoxCollider>();
		}
		return obj;
	}

	static GameObject Button(string name, Transform parent, float x, float y, int index, string tag = "button")
	{
		GameObject button = Make(name, parent, x, y, -0.5f, name.Substring(4), tag);
		button.AddComponent<Button_Item>().m_index = index;
		return button;
	}

	/// <summary>The names of a class's int constants that start so, in the order of their values.</summary>
	static string[] Constants(Type type, string prefix) => type.GetFields(BindingFlags.Public | BindingFlags.Static)
		.Where(f => f.IsLiteral && f.Name.StartsWith(prefix)).OrderBy(f => (int)f.GetValue(null)).Select(f => f.Name.Substring(prefix.Length)).ToArray();

	static List<AudioClip> Clips(string prefix) => Constants(typeof(Audio), prefix).Select(n => new AudioClip(prefix.Substring(5) + n)).ToList();

	static List<Sprite> Sprites(string name, int count) => Enumerable.Range(1, count).Select(i => new Sprite(name + "_" + i)).ToList();

	/// <summary>Hair and dresses come in three, the rest in two.</summary>
	static int Count(string name) => name.Contains("hair") || name.EndsWith("dress") ? 3 : 2;

	/// <summary>Fills each sprite list ml_X and position list ml_v_X that the inspector left empty:
	/// the positions go down a column at x, 1.4 apart.</summary>
	static void Fill(object script, float x)
	{
		foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.Name.StartsWith("ml_")))
		{
			string name = field.Name.Substring(3);
			if (field.FieldType == typeof(List<Sprite>) && ((List<Sprite>)field.GetValue(script)).Count == 0)
				field.SetValue(script, Sprites(name, Count(name)));
			else if (field.FieldType == typeof(List<Vector3>) && name.StartsWith("v_"))
				field.SetValue(script, Enumerable.Range(0, Count(name)).Select(i => new Vector3(x, -1.4f * i, name.EndsWith("1") ? 0.05f : 0)).ToList());
		}
	}

	/// <summary>The active object with a collider whose name, or shown sprite's name, is the one given.</summary>
	public GameObject Find(string name) => Host.scene.FirstOrDefault(o => o.activeInHierarchy && o.GetComponent<Collider>() != null
		&& (o.name == name || o.GetComponent<SpriteRenderer>()?.sprite?.name == name));

	public bool Tap(string name) => Drag(name, 0, 0, 0);

	/// <summary>Presses on the object, moves the touch by dx, dy world units over the frames given,
	/// releases, and lets the strip or list settle; with no frames it is a tap, and one frame more
	/// lets what it opened start.</summary>
	public bool Drag(string name, float dx, float dy, int frames = 10)
	{
		GameObject obj = Find(name);
		if (obj == null)
			return false;
		Vector3 point = Host.ScreenPoint(obj);
		Send(true, false, point, TouchPhase.Began, new Vector3());
		Vector3 step = new Vector3(dx, dy, 0) * (UnityEngine.Screen.height / (2 * Camera.main.orthographicSize) / Math.Max(frames, 1));
		for (int k = 0; k < frames; k++)
			Send(false, false, point = point + step, TouchPhase.Moved, step);
		Send(false, true, point, TouchPhase.Ended, new Vector3());
		return Wait(frames == 0 ? frame : 1.5f);
	}

	void Send(bool down, bool up, Vector3 point, TouchPhase phase, Vector3 delta)
	{
		Input.Set(down, up, point, KeyCode.None, new Touch { phase = phase, position = new Vector2(point.x, point.y), deltaPosition = new Vector2(delta.x, delta.y) });
		Host.Frame(frame);
	}

	public bool Back()
	{
		Input.Set(false, false, Input.mousePosition, KeyCode.Escape);
		Host.Frame(frame);
		return Wait(frame);
	}

	public bool Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / frame); i > 0; i--)
			Host.Frame(frame);
		return true;
	}

	/// <summary>Every active object that shows a sprite, as name=sprite.</summary>
	public IEnumerable<string> Screen() => Host.scene.Where(o => o.activeInHierarchy && o.GetComponent<SpriteRenderer>()?.sprite != null)
		.Select(o => o.name + "=" + o.GetComponent<SpriteRenderer>().sprite.name);
}
