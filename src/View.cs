/*
 * Acts as the central scene controller. Awake loads three persisted counters and starts an Android
 * service on first run. Start shows the main menu and sets up ads and Google services. Update
 * drives a 90-second interstitial timer and Escape-key navigation. f_changeLocation activates one
 * object from ml_obects by scene index, tells Girl and CupBoard about the change, picks background
 * music, and saves. Task and the Facebook manager call back into the FB methods here.
 */
using UnityEngine;
using System.Collections.Generic;
using Ralvoro.Google.Analytics;
using Ralvoro.Google.Billing;
using System;

public class View : MonoBehaviour {
	/// <summary>
	/// Each scene constant is also the index of its object in ml_obects.
	/// </summary>
	[HideInInspector]
	public const int m_scene_mainMenu = 0,
	m_scene_chooseLocation = 1,
	m_scene_office = 2,
	m_scene_marriage = 3,
	m_scene_shop = 4,
	m_scene_bowling = 5,
	m_scene_beach = 6,
	m_scene_disco = 7,
	m_scene_task = 8;

	[HideInInspector]
	public static int m_currentScene = m_scene_mainMenu;
	public static bool m_taskIsTurnedOn;
	public static bool m_ocenkaIsTurnedOn;
	public ChooseLocation mc_choose_location;
	public CupBoard mc_cupboard;
	public Girl mc_girl;
	public GameObject girl;
	public GameObject ready_girl;
	public Task mc_task;
	public Audio mc_audio;
	public MainMenu mc_mainmenu;
	public Camera mc_camera_sec;
	public Ocenka mc_ocenka;
	/// <summary>
	/// These are persisted under DayToday, SetRating and Serv. A negative stat_dayToday means the
	/// first-play day is not yet recorded.
	/// </summary>
	public static int stat_dayToday, stat_setRating, stat_serv;

	public ManagerFB mc_fb;

	void Awake() {
		if (PlayerPrefs.HasKey("DayToday")) {
			stat_dayToday = PlayerPrefs.GetInt("DayToday");
		} else {
			stat_dayToday = -1;
		}
		if (PlayerPrefs.HasKey("SetRating")) {
			stat_setRating = PlayerPrefs.GetInt("SetRating");
		} else {
			stat_setRating = 0;
		}
		if (PlayerPrefs.HasKey("Serv")) {
			stat_serv = PlayerPrefs.GetInt("Serv");
		} else {
			stat_serv = 0;
		}
		// Serv is set to 1 here but only stored by f_saveData. If the player quits from the main
		// menu before changing scene, the service start runs again on the next launch.
		if (stat_serv == 0) {
			stat_serv++;
			// Passes the current Unity activity to a static Java method.
			AndroidJavaClass plugin = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject obj = plugin.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass pluginClass = new AndroidJavaClass("com.ralvoro.dressup.StartService");
			pluginClass.CallStatic("startServ", obj);
		}
	}

	/// <summary>
	/// Counts whole UTC days since a fixed reference date. For example, 200000 seconds / 86400
	/// gives 2.
	/// </summary>
	public static int f_GetDayNow() {
		int _seconds = (int)DateTime.UtcNow.Subtract(new DateTime(2014, 3, 6)).TotalSeconds;
		return _seconds/86400;
	}

	/// <summary>
	/// With admob stored as 0, Start skips banner and interstitial setup on later launches.
	/// </summary>
	public void f_Buy_Admob() {
		PlayerPrefs.SetInt("admob", 0);
		ManagerGoogle.f_BannerHide();
	}

	public void f_FB_OnInit(bool _flag) {
		print("__> " + _flag);
		mc_mainmenu.f_changeStatusFB(_flag);
		mc_task.f_changeStatusFB(_flag);
	}

	public void f_FB_Login() {
		mc_fb.FB_Init();
	}

	public void f_FB_Logout() {
		mc_fb.FB_Logout();
	}

	public void f_FB_WallPost() {
		mc_fb.FB_WallPost(string.Empty);
	}

	/// <summary>
	/// cullingMask -1 renders every layer again, and the swap reverses the one Task made before the
	/// screenshot.
	/// </summary>
	public void f_fb_CameraReset() {
		mc_camera_sec.cullingMask = -1;
		Vector3 _pos = girl.transform.position;
		girl.transform.position = ready_girl.transform.position;
		ready_girl.transform.position = _pos;
	}

	public void f_FB_ScreenPhoto() {
		// 256 is 1 << 8, so the camera renders only layer 8 for the shot.
		mc_camera_sec.cullingMask = 256;
		mc_fb.FB_ScreenShot(string.Empty);
	}

	public List<GameObject> ml_obects = new List<GameObject>();

	void Start() {
		f_changeLocation(m_scene_mainMenu);
		GAB.f_Track_Session(true);
		GAB.f_Track_ScreenMain();
		// On first launch admob defaults to 1, which enables ads until f_Buy_Admob clears it.
		if (!PlayerPrefs.HasKey("admob")) {
			PlayerPrefs.SetInt("admob", 1);
		}
		if (PlayerPrefs.GetInt("admob") != 0) {
			ManagerGoogle.f_BannerInit();
			ManagerGoogle.f_InterInit();
		}
		ManagerGoogle.f_ServiceInit();
		ManagerGoogle.f_ServiceStart();
	}

	private float timer;
	public bool inter;
	/// <summary>
	/// Once the accumulated time passes 90 seconds, it resets to 0 and marks an interstitial to
	/// show at the next scene change.
	/// </summary>
	void Update() {
		timer += Time.deltaTime;
		if (timer > 90) {
			timer = 0;
			ManagerGoogle.f_InterLoad();
			inter = true;
		}
		// Back behaviour: quit from the main menu. On choose-location, close the rating panel if
		// open, otherwise go to the main menu. Elsewhere, close an open task, otherwise return to
		// choose-location.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			mc_audio.f_playPlayer(Audio.clip_player_PushButton);
			if (m_currentScene == m_scene_mainMenu) {
				GAB.f_Track_Session(false);
				Application.Quit();
			} else if (m_currentScene == m_scene_chooseLocation) {
				if (m_ocenkaIsTurnedOn) {
					m_ocenkaIsTurnedOn = false;
					mc_ocenka.gameObject.SetActive(false);
				} else {
					f_changeLocation(m_scene_mainMenu);
				}
			} else {
				// Repeats the close steps of Task's close button.
				if (m_taskIsTurnedOn) {
					mc_task.obj_task.SetActive(false);
					mc_girl.f_turnOffTask();
					if (girl.transform.childCount > 0) {
						Destroy(girl.transform.GetChild(0).gameObject);
					}
					ready_girl.SetActive(true);
				} else {
					mc_girl.m_taskIsRecieved = false;
					f_changeLocation(m_scene_chooseLocation);
				}
			}
		}
	}

	public void f_changeLocation(int _scene) {
		// At most one interstitial is shown per timer trigger, because inter is cleared here.
		if (inter) {
			ManagerGoogle.f_InterLoad();
			ManagerGoogle.f_InterShow();
			inter = false;
		}
		m_currentScene = _scene;
		// Only the object whose index equals _scene stays active. If the list is shorter than
		// _scene, none is active.
		for (int i=0;i<ml_obects.Count;i++) {
			ml_obects[i].SetActive(_scene == i ? true : false);
		}
		mc_girl.f_changeLocation(_scene);
		mc_cupboard.f_changeLocation(_scene);
		// m_scene_task matches no branch, so the current music keeps playing.
		if (_scene == m_scene_mainMenu) {
			mc_audio.f_playBack(Audio.clip_back_MainMenu);
		} else if (_scene == m_scene_chooseLocation) {
			mc_audio.f_playBack(Audio.clip_back_ChooseLocation);
			mc_choose_location.f_allAgain();
		} else if (_scene == m_scene_office) {
			mc_audio.f_playBack(Audio.clip_back_Scene_1);
		} else if (_scene == m_scene_marriage) {
			mc_audio.f_playBack(Audio.clip_back_Scene_2);
		} else if (_scene == m_scene_shop) {
			mc_audio.f_playBack(Audio.clip_back_Scene_3);
		} else if (_scene == m_scene_bowling) {
			mc_audio.f_playBack(Audio.clip_back_Scene_4);
		} else if (_scene == m_scene_beach) {
			mc_audio.f_playBack(Audio.clip_back_Scene_5);
		} else if (_scene == m_scene_disco) {
			mc_audio.f_playBack(Audio.clip_back_Scene_6);
		}
		// Entering the main menu never saves.
		if (_scene != m_scene_mainMenu) {
			f_saveData();
		}
	}

	public void f_saveData() {
		// The first-play day is written only once, while the day is still negative.
		if (stat_dayToday < 0) {
			stat_dayToday = f_GetDayNow();
			PlayerPrefs.SetInt("DayToday", stat_dayToday);
		}
		// Both counters are rewritten on every call, and Save flushes PlayerPrefs to storage.
		PlayerPrefs.SetInt("SetRating", stat_setRating);
		PlayerPrefs.SetInt("Serv", stat_serv);
		PlayerPrefs.Save();
	}
}
