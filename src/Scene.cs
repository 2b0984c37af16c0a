/*
 * Handles clicks in a dressing scene. A press on a "button" collider shrinks it until release,
 * when its index is dispatched. A press on "task_but" clones girl_ready at girl_for_task's
 * position as its child, hides girl_ready and turns on the task at once, without waiting for a
 * release.
 */
using UnityEngine;

public class Scene : MonoBehaviour {

    /// <summary>
    /// Button indices below m_but_back open a cupboard category; m_but_back returns to
    /// location choice.
    /// </summary>
    public const int m_but_earrings_necklaces = 1;
    public const int m_but_shoes = 2;
    public const int m_but_down = 3;
    public const int m_but_up = 4;
    public const int m_but_dress = 5;
    public const int m_but_flowers = 6;
    public const int m_but_hair = 7;
    public const int m_but_swimwear = 8;

    public const int m_but_back = 10;



    private Ray m_ray;
    private RaycastHit m_hit;

    private bool m_isClicked;
    private Button_Item mc_button_item;
    public Girl mc_girl;

    public View mc_view;

    public DB mc_db;
    
    public CupBoard mc_cupboard;

    //Audio
    public Audio mc_audio;

    public GameObject girl_ready;
    public GameObject girl_for_task;

	void Start () {
	
	}
	
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(m_ray, out m_hit, 10))
            {
                if (m_hit.collider.CompareTag("button"))
                {
                    mc_button_item = m_hit.collider.GetComponent<Button_Item>();

                    mc_button_item.f_buttonDown();
                    m_isClicked = true;
                }

                else if (m_hit.collider.CompareTag("task_but"))
                {
                    print("lol");

                    // The clone is made before girl_ready is deactivated, because Instantiate
                    // copies the active state.
                    GameObject _obj = Instantiate(girl_ready, girl_for_task.transform.position, girl_for_task.transform.rotation) as GameObject;

                    girl_ready.SetActive(false);
                    _obj.transform.SetParent(girl_for_task.transform);

                    mc_girl.f_turnOnTask();

                }
            }
        }

        else if (Input.GetMouseButtonUp(0) && m_isClicked)
        {
            m_isClicked = false;

            mc_button_item.f_buttonUp();

            // Index 9, which has no constant, also goes to the cupboard, and indexes above 10 do
            // nothing.
            if(mc_button_item.m_index < m_but_back)
            {
                mc_cupboard.f_showSpritesOnCupBoard(mc_button_item.m_index);
                mc_audio.f_playPlayer(Audio.clip_player_PushButton_Other);
            }

            else if(mc_button_item.m_index == m_but_back)
            {
                mc_audio.f_playPlayer(Audio.clip_player_PushButton);
                // Clearing the flag makes Girl.f_turnOffTask draw a new target the next time it
                // runs.
                mc_girl.m_taskIsRecieved = false;
                mc_view.f_changeLocation(View.m_scene_chooseLocation);
            }
        }
	}
}
