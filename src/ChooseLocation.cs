/*
 * Runs a horizontal strip of location cards: it builds one card per sprite at start, then reads
 * mouse press and release and the first touch only while the choose-location scene is shown and no
 * glide is running. A drag moves obj_scroll with the finger and is damped past either end. On
 * release, a tap on a card, the rating object or a button is acted on; otherwise x_begin and
 * x_finish are set and continueMoving glides the strip to a card slot. A card tap changes scene
 * only if that card reports itself as centered.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChooseLocation : MonoBehaviour {

	const int							m_chooseLocation_butLeft		= 0;
	const int							m_chooseLocation_butRight		= 1;
	
	public Sprite						m_lock;
	public Sprite						m_1_day;
	public Sprite						m_2_days;
	
	
	int 								m_currentPosition;

	Ray 								m_ray;
	RaycastHit 							m_hit;
	
	Button_Item 						mc_button_item;
	ChooseLocation_Item 				mc_choose_location_item;

	bool 								m_button_item_isClicked;
	bool 								m_choose_location_item_isClicked;

	public GameObject					obj_location;
	public Transform					m_scroll;
	
	public View							mc_view;
	public Audio						mc_audio;

	/// <summary>
	/// This is set when a press hits a card. Release or a drag that moves the card by more than
	/// 0.02 clears it.
	/// </summary>
	bool								m_mapIsCleacked;
	bool								m_ratingIsCleacked;

	/// <summary>
	/// This private field is never assigned, so the left end stays at its default 0, where the
	/// first card sits.
	/// </summary>
	float								m_LeftPosition;
	/// <summary>
	/// f_createLocations sets this to -1.5 * (5 - 1) = -6, so only the first five slots can be
	/// reached.
	/// </summary>
	float								m_RightPosition;
	float 								x_begin;
	float 								x_finish;

	[HideInInspector]
	public bool							isCouratineGo;
	[HideInInspector]
	public bool							isNentGo;
	/// <summary>
	/// This is the last touch delta x in pixels. On release, values above 1 or below -1 count as a
	/// flick.
	/// </summary>
	float 								m_X_deltaPosition;

	Touch								touch;
	/// <summary>
	/// This is the gap between the finger's world x and the strip's x at press, so the strip keeps
	/// the same grip point during a drag.
	/// </summary>
	float 								m_delta_position;
	float 								m_delta_moving;

	public Transform					obj_scroll;
	float								m_coord;

	/// <summary>
	/// The strip is restored to this world position when a glide goes past x 0.1.
	/// </summary>
	public Vector3						m_startPos;
	public Ocenka						mc_ocenka;

	int 								m_map;

	public List<Sprite>					ml_spr_locations				= new List<Sprite>();
	public List<ChooseLocation_Item>	ml_locations					= new List<ChooseLocation_Item>();

	/// <summary>
	/// This is the spacing between cards and also the step the strip snaps to.
	/// </summary>
	float 								m_step_x_for_create_map			= 1.5f;
	

	float 								m_delta_moving_K				= 1f;

	/// <summary>
	/// This is the number of slots the strip may scroll across. It fixes m_RightPosition and the
	/// flick limit.
	/// </summary>
	int 								m_open_maps						= 5;

	// Use this for initialization
	void Start () {

		f_createLocations();

	}
	
	// Update is called once per frame
	void Update () {
	
		if(View.m_currentScene == View.m_scene_chooseLocation && !isNentGo && !isCouratineGo)
		{
			
			if(Input.GetMouseButtonDown(0))
			{
				StopCoroutine("continueMoving");
				// A new press has no speed until it moves, so a plain tap is never a flick.
				m_X_deltaPosition = 0;

				m_ray					 = Camera.main.ScreenPointToRay(Input.mousePosition);
				// The ray reaches 10 units and only hits 3D colliders.
				if( Physics.Raycast (m_ray,out m_hit, 10 ))
				{
					m_delta_position = Camera.main.ScreenToWorldPoint(Input.mousePosition).x - obj_scroll.localPosition.x;


					if(m_hit.collider.CompareTag("choose_location")&& !isCouratineGo)
					{
						m_mapIsCleacked = true;
						mc_choose_location_item = m_hit.collider.gameObject.GetComponent<ChooseLocation_Item>();


						// The card's x at press is kept so a later drag can be told apart from a
						// tap.
						m_coord = mc_choose_location_item.transform.position.x;
					}

					if(m_hit.collider.CompareTag("rating")&& !isCouratineGo)
					{
						m_ratingIsCleacked = true;
					}
					else if(m_hit.collider.CompareTag("button"))
					{
						mc_button_item = m_hit.collider.gameObject.GetComponent<Button_Item>();

						mc_button_item.f_buttonDown();

						m_button_item_isClicked = true;

					}
				}
			}
			else if(Input.GetMouseButtonUp(0))
			{
				// On release, a card tap is handled first, then the rating object, then a button,
				// and only then a snap.
				if(m_mapIsCleacked)
				{
					mc_audio.f_playPlayer(Audio.clip_player_PushButton);
					m_mapIsCleacked = false;

					// m_map is stored even when the card is not centered.
					m_map = mc_choose_location_item.m_index;
                    if (mc_choose_location_item.m_isCanPushed)
                    {
                        // Card indices are scene numbers, so the index is passed on as the target
                        // scene.
                        mc_view.f_changeLocation(mc_choose_location_item.m_index);
                    }
				}
				else if(m_ratingIsCleacked)
				{
					m_ratingIsCleacked = false;
					mc_audio.f_playPlayer(Audio.clip_player_PushButton);
					mc_ocenka.f_turnOnOcenka();
				}
				else if(m_button_item_isClicked)
				{
					mc_button_item.f_buttonUp();
					m_button_item_isClicked = false;


					// A button here only returns to the main menu.
					mc_view.f_changeLocation(View.m_scene_mainMenu);
				}
				else if(obj_scroll.localPosition.x > 0)
				{
					// The strip was dragged past the left end (x above 0), so it glides back to
					// m_LeftPosition at normal speed.
					m_delta_moving_K = 1;
					x_begin = obj_scroll.localPosition.x;
					x_finish = m_LeftPosition;
					StartCoroutine("continueMoving");
				}
				else if(obj_scroll.localPosition.x < m_RightPosition)
				{
					m_delta_moving_K = 1;
					x_begin = obj_scroll.localPosition.x;
					x_finish = m_RightPosition;
					StartCoroutine("continueMoving");
				}
				else
				{
					// The cast truncates toward zero: x -2.3 gives -2.3 / 1.5 = -1.53, so _num is
					// -1, the slot nearer x 0.
					int _num = (int)(obj_scroll.localPosition.x/m_step_x_for_create_map);
						
						x_begin = obj_scroll.localPosition.x;
						// A rightward flick snaps to the truncated slot, so x -2.3 ends at -1.5.
						if (m_X_deltaPosition > 1)
						{
							x_finish = m_step_x_for_create_map*_num;
						} else if(m_X_deltaPosition < -1)
						{
							// A leftward flick moves one slot further unless the strip is already
							// at the last open slot (-_num has reached 4). For example, x -2.3
							// gives _num -1, 1 < 4, so the target is -3.0.
							if (_num*-1 < (m_open_maps - 1)) 
							{
								x_finish = m_step_x_for_create_map*(_num-1);
							}
							else
							{
								x_finish = m_step_x_for_create_map*_num;
							}
						}
						else
						{
							// _x is the offset past the slot; for x = -2.3, _x is -0.8, below
							// -0.75, so it snaps to -3.0.
							float _x =  obj_scroll.localPosition.x - m_step_x_for_create_map*_num;

							// Without a flick, an offset past half a step (-0.75) snaps to the
							// next slot left, and a smaller offset snaps back toward 0.
							if (_x < -1*m_step_x_for_create_map/2)
							{
								// At the last open slot the target stays at _num, so x -6 keeps
								// -6.
								if (_num*-1 < (m_open_maps - 1)) 
								{
									_x = m_step_x_for_create_map*(_num - 1);
								}
								else
								{
									_x = m_step_x_for_create_map*_num;
								}//обратный отсчет пачему то, поэтому и -1
							}
							else
							{
								_x = m_step_x_for_create_map*_num;
							}
								x_finish = _x;
						}
						StartCoroutine("continueMoving");
				}
			}
			else if(Input.touchCount > 0)
			{
				// Only the first touch is read, and dragging only happens in the Moved phase, so a
				// mouse alone never drags the strip.
				touch = Input.touches[0];
				if (touch.phase == TouchPhase.Moved)
				{
					if(m_mapIsCleacked)
					{
						// Once the card has moved more than 0.02 from its press position, the
						// gesture counts as a drag and the tap is dropped.
						if(mc_choose_location_item.transform.position.x - m_coord > 0.02 
						   || mc_choose_location_item.transform.position.x - m_coord < -0.02)
						{
							m_mapIsCleacked = false;
							m_ratingIsCleacked = false;
						}
					}


					// This is how far the strip must move so the grip point sits under the finger
					// again.
					m_delta_moving = Camera.main.ScreenToWorldPoint(touch.position).x - m_delta_position - obj_scroll.localPosition.x;
					m_X_deltaPosition =  touch.deltaPosition.x;
	
					// Past an end the move is damped in proportion to the overshoot. At x 0.3, K
					// is 0.7; at x -6.4, K is 1 + (-0.4) = 0.6.
					if(obj_scroll.localPosition.x > 0)
					{
						m_delta_moving_K = 1 - obj_scroll.localPosition.x;
					}
					else if(obj_scroll.localPosition.x < m_RightPosition)
					{
						m_delta_moving_K = 1 + (obj_scroll.localPosition.x - m_RightPosition);
					}
					else
					{
						m_delta_moving_K = 1;
					}
					obj_scroll.localPosition = new Vector3(obj_scroll.localPosition.x + m_delta_moving*m_delta_moving_K,obj_scroll.localPosition.y,obj_scroll.localPosition.z);
				}
			}
		}
			
	}

	/// <summary>
	/// The glide moves the strip 0.09 world units every 0.02 s for the truncated number of steps in
	/// the distance. From -2.3 to -3.0 the distance is -0.7, which gives 7 steps of -0.09 and ends
	/// near -2.93, within one step of x_finish.
	/// </summary>
	System.Collections.IEnumerator continueMoving()
	{
		isCouratineGo = true;
		float _counter			 = 0;
		float delta_x = x_finish - x_begin;
		int _num 				= (int)(delta_x/0.09f);
		
		float _step = 0;
		if(delta_x > 0)
		{
			_step = 0.09f;
		}
		else
		{
			_step = -0.09f;
			_num = _num*-1;
		}
		
		while(_counter < _num)
		{
			yield return new WaitForSeconds(0.02f);
			_counter++;			
			obj_scroll.position = new Vector3(obj_scroll.position.x + _step,obj_scroll.localPosition.y,obj_scroll.localPosition.z);
			// These world-space guards put the strip at the nearest end if a step lies past the range.
			if(obj_scroll.position.x < - 6.1f)
			{
				obj_scroll.position = new Vector3(-6,obj_scroll.position.y,0);
				break;
			}
			else if(obj_scroll.position.x > 0.1f)
			{
				obj_scroll.position = m_startPos;
				break;
			}
		}
		
		// Clearing the flag lets Update take input again.
		isCouratineGo = false;
	}
	/// <summary>
	/// This reset clears both input locks, turns card scaling back on for all cards, and puts the
	/// strip straight at the last snap target x_finish.
	/// </summary>
	public void f_allAgain()
	{
		isCouratineGo = false;
		isNentGo = false;
		if(ml_locations.Count > 0)
		{
			for(int i =0; i<ml_locations.Count;i++)
			{
				ml_locations[i].m_isMovingStarted = true;
			}
		}
		obj_scroll.position = new Vector3(x_finish,obj_scroll.localPosition.y,obj_scroll.localPosition.z);
	}


	/// <summary>
	/// Cards are placed 1.5 apart from local x 0 under m_scroll, in the same order as the sprite
	/// list.
	/// </summary>
	void f_createLocations()
	{

		float _coordX = 0; // старт	

		float _coordY = -0.1f;//старт
		float _coordZ = -1f;//старт

		for(int i =0; i<ml_spr_locations.Count; i++)
		{
		GameObject tmp_go = Instantiate(obj_location,Vector3.zero,Quaternion.identity) as GameObject;
		tmp_go.transform.parent = m_scroll;
		tmp_go.transform.localPosition = new Vector3(_coordX,_coordY,_coordZ);
		ml_locations.Add(tmp_go.GetComponent<ChooseLocation_Item>());
		// Item indices are scene numbers, so the first location is the office.
		tmp_go.GetComponent<ChooseLocation_Item>().f_start(i+View.m_scene_office);
		tmp_go.GetComponent<ChooseLocation_Item>().m_location.sprite = ml_spr_locations[i];
		_coordX+=m_step_x_for_create_map;
		}
          // The right end depends only on m_open_maps, not on how many cards were built: 5 gives
          // -6.
          m_RightPosition = -1f *m_step_x_for_create_map*(m_open_maps-1);
	}

}
