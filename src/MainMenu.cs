/*
 * Runs the main menu by polling the mouse. A press raycasts up to 10 units for a collider tagged
 * "main_menu", shrinks that MainMenu_Item and remembers it. The next release plays the button
 * sound, restores the item's scale and acts on its m_index. The actions switch to location choice,
 * call ManagerGoogle, toggle sound, quit, or pass FB login, logout and wall-post requests to View.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenu : MonoBehaviour {

    //Buttons main menu
    private const int m_mainMenu_play = 0;
    private const int m_mainMenu_ez = 1;
    private const int m_mainMenu_rating = 2;
    private const int m_mainMenu_voice = 3;
    private const int m_mainMenu_fbInit = 4;
    private const int m_mainMenu_WallPost = 5;
    private const int m_mainMenu_fbExit = 6;
    private const int m_exit = 7;


    private Ray m_ray;
    private RaycastHit m_hit;

    private MainMenu_Item mc_item;
    private bool m_isClicked;

    //Managers
    public Audio mc_audio;
    

    public View mc_view;

    public GameObject obj_fbExit;
    public GameObject obj_fbInit;
    public GameObject obj_WallPost;

    private bool soundIsTurnedOn = true;

    public List<Sprite> ml_but_sound = new List<Sprite>();


	
	void Start () {
        
	}

    /// <summary>
    /// With true (logged in), the logout and wall-post buttons are shown and login is hidden; false
    /// does the opposite, so only one of the two sets is visible.
    /// </summary>
    public void f_changeStatusFB(bool _value)
    {
        obj_fbExit.SetActive(_value);
        obj_WallPost.SetActive(_value);
        obj_fbInit.SetActive(!_value);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(m_ray, out m_hit, 10) && m_hit.collider.CompareTag("main_menu"))
            {
                mc_item = m_hit.collider.GetComponent<MainMenu_Item>();

                mc_item.f_buttonDown();
                m_isClicked = true;
            }
        }

        else if (Input.GetMouseButtonUp(0) && m_isClicked)
        {
            // The release acts on the item remembered at the press, even if the pointer has moved
            // off it. m_isClicked stops a release with no matching press from doing anything.
            mc_audio.f_playPlayer(Audio.clip_player_PushButton);

            m_isClicked = false;

            mc_item.f_buttonUp();

            switch (mc_item.m_index)
            {
                case m_mainMenu_play: //Play Button
                    mc_view.f_changeLocation(View.m_scene_chooseLocation);
                    break;
                case m_mainMenu_ez: //Ez button
                    ManagerGoogle.f_AssessYourSite();
                    break;
                case m_mainMenu_rating: //Rating button
                    ManagerGoogle.f_AssessYourGoogle();
                    break;
                case m_mainMenu_voice: //Voice button

                    // The local flag and the static Audio.m_isTurnedOn are switched together.
                    // ml_but_sound needs two sprites: 1 for muted and 0 for sound on.
                    if (soundIsTurnedOn)
                    {
                        soundIsTurnedOn = false;
                        Audio.m_isTurnedOn = false; //musicback
                        mc_audio.f_stopBack();
                        mc_item.GetComponent<SpriteRenderer>().sprite = ml_but_sound[1];
                    }
                    else
                    {
                        soundIsTurnedOn = true;
                        Audio.m_isTurnedOn = true;
                        mc_audio.f_playBack(Audio.clip_back_MainMenu);
                        mc_item.GetComponent<SpriteRenderer>().sprite = ml_but_sound[0];
                    }
                    break;


                case m_mainMenu_fbInit: //Login in FB
                    mc_view.f_FB_Login();
                    break;
                case m_exit: //exit game
                    Application.Quit();
                    break;

                case m_mainMenu_WallPost: //WallPost FB
                    mc_view.f_FB_WallPost();
                    break;

                case m_mainMenu_fbExit: //LogOut FB
                    mc_view.f_FB_Logout();
                    break;

            }//switch
        }

    }//update
	
}
