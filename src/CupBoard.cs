/*
 * Shows a vertically scrolling column of item icons for one outfit category and passes the picked
 * icon to the girl. Start fills per-scene tables of scroll limits and icon positions, plus
 * per-category icon scales, then creates 50 pairs of item slots under tr_scroll. f_changeLocation
 * shows or hides the cupboard and opens the hair category. f_showSpritesOnCupBoard fills slots for
 * a category and records it in m_currentItem, which Update reuses both as the scroll-limit key and
 * as the category sent on release. Update turns a press and release on a slot into a pick, and
 * turns touch drags into clamped scrolling.
 */
using UnityEngine;
using System.Collections.Generic;

public class CupBoard : MonoBehaviour {

	public GameObject girl;

	/// <summary>
	/// Category last shown by f_showSpritesOnCupBoard, used as the second key into md_maxi and as
	/// the first argument to mc_girl.f_changeGirlItem.
	/// </summary>
	private int m_currentItem;

	public GameObject obj_cupboard;

	public GameObject obj_cupboard_item;

	/// <summary>
	/// Parent of every slot, so its local y is the scroll offset; Update keeps it between 1 and the
	/// md_maxi limit.
	/// </summary>
	public Transform tr_scroll;

    /// <summary>
    /// Its md_girls_scenes list count decides how many slots fill for a non-hair category, and it
    /// receives every pick.
    /// </summary>
    public Girl mc_girl;

	private Ray m_ray;

	private RaycastHit m_hit;

	private CupBoard_Item mc_cupboard_item;

	/// <summary>
	/// Set on a press over a slot and cleared on release, or when the slot drifts during a drag, so
	/// that scrolling is not read as a pick.
	/// </summary>
	private bool m_itemIsClicked;

	/// <summary>
	/// While this flag or isNentGo is true, Update ignores all input.
	/// </summary>
	[HideInInspector]
	public bool isCouratineGo;

	[HideInInspector]
	public bool isNentGo;



	/// <summary>
	/// Per-category scroll ceilings for one scene, filled in Start and reached through md_maxi.
	/// </summary>
	Dictionary<int, float> md_max_office=new Dictionary<int,float>();

	Dictionary<int, float> md_max_marriage=new Dictionary<int,float>();

	Dictionary<int, float> md_max_shop=new Dictionary<int,float>();

	Dictionary<int, float> md_max_bowling=new Dictionary<int,float>();

	Dictionary<int, float> md_max_beach=new Dictionary<int,float>();

	Dictionary<int, float> md_max_disco=new Dictionary<int,float>();

	/// <summary>
	/// Keyed by scene, office to beach. The main menu and location choice have no cupboard, so they
	/// have no entry.
	/// </summary>
	Dictionary<int, Dictionary<int, float>> md_maxi=new Dictionary<int,Dictionary<int, float>>();











	/// <summary>
	/// Front hair icons; ml_spr_hair1 and both hair position lists are indexed by the same slot, so
	/// they need at least this many entries, and the count may not exceed the 50 slots.
	/// </summary>
	public List<Sprite> ml_spr_hair=new List<Sprite>();

	public List<Sprite> ml_spr_hair1=new List<Sprite>();



	/// <summary>
	/// Used instead of the girl's sprites when the beach scene shows Girl.d_swimwear1, indexed up
	/// to the count of the girl's own list.
	/// </summary>
	public List<Sprite> ml_spr_swimwear=new List<Sprite>();

	/// <summary>
	/// Used instead of the girl's sprites when the marriage scene shows Girl.d_flowers, indexed the
	/// same way as ml_spr_swimwear.
	/// </summary>
	public List<Sprite> ml_spr_flowers=new List<Sprite>();





	/// <summary>
	/// Icon scale keyed by item category, not by scene. Hair is not listed because its branch always
	/// uses scale 1.
	/// </summary>
	public Dictionary<int,float> md_scale_girls_scenes=new Dictionary<int, float>();





	/// <summary>
	/// Scene to category to local slot positions, built in Start from the inspector lists by
	/// reference; each list needs at least as many entries as the matching sprite list.
	/// </summary>
	public Dictionary<int, Dictionary<int, List<Vector3>>> md_v_girls_scenes=new Dictionary<int, Dictionary<int, List<Vector3>>>();






	#region Hair

	//----------------------------------------------------
	
	public List<Vector3> ml_v_hair_front1=new List<Vector3>();

	//----------------------------------------------------

	public List<Vector3> ml_v_hair_front=new List<Vector3>();

	//----------------------------------------------------
	
	#endregion
	


	
	#region Office

	//----------------------------------------------------

	public List<Vector3> ml_v_office_flowers=new List<Vector3>();

	//----------------------------------------------------
	
	public List<Vector3> ml_v_office_dress=new List<Vector3>();
	
	//----------------------------------------------------

	public List<Vector3> ml_v_office_earrings_necklaces=new List<Vector3>();
	
	//----------------------------------------------------

	public Dictionary<int, List<Vector3>> md_v_office_sprites=new Dictionary<int, List<Vector3>>();


	
	#endregion






	#region Marriage

	
	//----------------------------------------------------
	public List<Vector3> ml_v_marriage_up=new List<Vector3>();
	
	//----------------------------------------------------
	public List<Vector3> ml_v_marriage_perch1=new List<Vector3>();

	//----------------------------------------------------
	
	public List<Vector3> ml_v_marriage_down=new List<Vector3>();
	
	//----------------------------------------------------

	public Dictionary<int, List<Vector3>> md_v_marriage_sprites=new Dictionary<int, List<Vector3>>();


	
	#endregion




	#region Shop

	//----------------------------------------------------
	
	public List<Vector3> ml_v_shop_down=new List<Vector3>();
	
	//----------------------------------------------------
	
	public List<Vector3> ml_v_shop_dress=new List<Vector3>();
	
	//----------------------------------------------------
	
	public List<Vector3> ml_v_shop_shoes=new List<Vector3>();
	
	//----------------------------------------------------
	
	public List<Vector3> ml_v_shop_up=new List<Vector3>();
	
	//----------------------------------------------------


	public Dictionary<int, List<Vector3>> md_v_shop_sprites=new Dictionary<int, List<Vector3>>();



	#endregion






	#region Bowling
	
	//----------------------------------------------------
	
	
	public List<Vector3> ml_v_bowling_dress=new List<Vector3>();
	
	//----------------------------------------------------
	
	
	public List<Vector3> ml_v_bowling_shoes=new List<Vector3>();
	
	//----------------------------------------------------


	public Dictionary<int, List<Vector3>> md_v_bowling_sprites=new Dictionary<int, List<Vector3>>();



	#endregion




	#region Beach
	
	//----------------------------------------------------
	
	public List<Vector3> ml_v_beach_dress=new List<Vector3>();
	
	//----------------------------------------------------
	
	
	public List<Vector3> ml_v_beach_shoes=new List<Vector3>();

	//----------------------------------------------------


	public Dictionary<int, List<Vector3>> md_v_beach_sprites=new Dictionary<int, List<Vector3>>();



	#endregion





	/// <summary>
	/// Two parallel layers of 50 items, created in f_createItems. The second layer is filled
	/// only for hair.
	/// </summary>
	public List<CupBoard_Item> ml_cupboard_items=new List<CupBoard_Item>();

	public List<CupBoard_Item> ml_cupboard_items1=new List<CupBoard_Item>();

	private Touch touch;

	/// <summary>
	/// Pointer y minus scroll y at the press, so that a drag keeps the grabbed point under the
	/// finger instead of jumping to it.
	/// </summary>
	private float m_delta_position;

	private float m_delta_moving;

	/// <summary>
	/// World y of the pressed slot at press time, compared during drags to detect that the column
	/// has moved.
	/// </summary>
	private float m_coord;




	/// <summary>
	/// Filled in Start and not here, so that f_createItems runs after the inspector lists are
	/// set.
	/// </summary>
	void Awake ()
	{

	}




	// Use this for initialization
	void Start () 
	{

		// Each value is the highest scroll y for that category in this scene; for example, office
		// dresses can scroll from 1 up to 17.01.
		md_max_office[Girl.b_hair_front] = 7.69f;

		md_max_office[Girl.d_flowers] = 6.94f;

		md_max_office[Girl.d_dress] = 17.01f;

		md_max_office[Girl.d_earrings_necklaces] = 6.12f;



		md_max_marriage[Girl.b_hair_front] = 7.69f;

		md_max_marriage[Girl.d_up] = 7.36f;

		md_max_marriage[Girl.d_swimwear1] = 3.44f;

		md_max_marriage[Girl.d_down] = 8.49f;



		md_max_shop[Girl.d_dress] = 5.84f;

		md_max_shop[Girl.d_down] = 5.79f;

		md_max_shop[Girl.b_hair_front] = 7.69f;

		md_max_shop[Girl.d_shoes] = 7.01f;

		md_max_shop[Girl.d_up] = 5.79f;



		md_max_bowling[Girl.b_hair_front] = 7.69f;

		md_max_bowling[Girl.d_dress] = 3.34f;

		md_max_bowling[Girl.d_shoes] = 3.96f;



		md_max_beach[Girl.d_dress] = 3.34f;

		md_max_beach[Girl.b_hair_front] = 7.69f;

		md_max_beach[Girl.d_shoes] = 3.96f;



		// A scene and category pair with no entry here throws KeyNotFoundException as soon as a
		// touch drag happens in that category.
		md_maxi[View.m_scene_office] = md_max_office;

		md_maxi[View.m_scene_marriage] = md_max_marriage;

		md_maxi[View.m_scene_shop] = md_max_shop;

		md_maxi[View.m_scene_bowling] = md_max_bowling;

		md_maxi[View.m_scene_beach] = md_max_beach;



		// Uniform icon scale per category; for example, a dress icon is drawn at 0.45 of its
		// sprite size.
		md_scale_girls_scenes[Girl.d_dress] = 0.45f;

		md_scale_girls_scenes[Girl.d_up] = 0.7f;

		md_scale_girls_scenes[Girl.d_down] = 0.6f;

		md_scale_girls_scenes[Girl.d_earrings_necklaces] = 1.3f;

		md_scale_girls_scenes[Girl.d_shoes] = 1.1f;

		md_scale_girls_scenes[Girl.d_flowers] = 1.1f;

		md_scale_girls_scenes[Girl.d_swimwear1] = 1f;




		md_v_office_sprites[Girl.d_flowers] = ml_v_office_flowers;

		md_v_office_sprites[Girl.d_dress] = ml_v_office_dress;

		md_v_office_sprites[Girl.d_earrings_necklaces] = ml_v_office_earrings_necklaces;





		md_v_marriage_sprites[Girl.d_up] = ml_v_marriage_up;

		md_v_marriage_sprites[Girl.d_swimwear1] = ml_v_marriage_perch1;

		md_v_marriage_sprites[Girl.d_down] = ml_v_marriage_down;





		md_v_shop_sprites[Girl.d_down] = ml_v_shop_down;

		md_v_shop_sprites[Girl.d_dress] = ml_v_shop_dress;

		md_v_shop_sprites[Girl.d_shoes] = ml_v_shop_shoes;

		md_v_shop_sprites[Girl.d_up] = ml_v_shop_up;




		md_v_bowling_sprites[Girl.d_dress] = ml_v_bowling_dress;

		md_v_bowling_sprites[Girl.d_shoes] = ml_v_bowling_shoes;



		md_v_beach_sprites[Girl.d_dress] = ml_v_beach_dress;

		md_v_beach_sprites[Girl.d_shoes] = ml_v_beach_shoes;




		md_v_girls_scenes[View.m_scene_office]=md_v_office_sprites;

		md_v_girls_scenes[View.m_scene_marriage]=md_v_marriage_sprites;

		md_v_girls_scenes[View.m_scene_shop]=md_v_shop_sprites;

		md_v_girls_scenes[View.m_scene_bowling]=md_v_bowling_sprites;

		md_v_girls_scenes[View.m_scene_beach]=md_v_beach_sprites;




		// Runs last, so that slots exist before any category is shown.
		f_createItems();

		


	}




	void Update () 
	{

		// Input is ignored on the main menu and location choice and while either flag is set.
		if(View.m_currentScene!=View.m_scene_chooseLocation && View.m_currentScene!=View.m_scene_mainMenu && !isNentGo && !isCouratineGo)
		{
			// A press stops any continueMoving coroutine on this behaviour, then raycasts up to 10
			// units into the scene.
			if (Input.GetMouseButtonDown(0))
			{
				StopCoroutine("continueMoving");

				m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);

				if (Physics.Raycast(m_ray, out m_hit, 10))
				{

					// Stored for any hit, not only item hits, so a drag that starts on other
					// colliders still scrolls from the right offset.
					m_delta_position=Camera.main.ScreenToWorldPoint(Input.mousePosition).y-tr_scroll.localPosition.y;

					if(m_hit.collider.CompareTag("obj_cupboard_item") && !isCouratineGo)
					{

						m_itemIsClicked=true;

						mc_cupboard_item=m_hit.collider.GetComponent<CupBoard_Item>();

						m_coord=mc_cupboard_item.transform.position.y;


					}

				}

			}
			else if (Input.GetMouseButtonUp(0))
			{

				// Only a press that landed on a slot and was not cancelled by drifting sends the
				// slot's index with the current category.
				if (m_itemIsClicked)
				{
					
					m_itemIsClicked=false;
					
					mc_girl.f_changeGirlItem(m_currentItem, mc_cupboard_item.m_index);


				}

			}
			else if(Input.touchCount > 0)
			{
				// Reached only in frames where neither mouse branch ran, and only the first touch
				// is read.
				touch = Input.touches[0];

				if(touch.phase==TouchPhase.Moved)
				{

					if (m_itemIsClicked)
					{
						
						// The slot moves with the scroll, so a shift of more than 0.02 world units
						// cancels the pick; for example, pressed at y 2.00 and now at 2.03.
						if(mc_cupboard_item.transform.position.y-m_coord>0.02 || mc_cupboard_item.transform.position.y-m_coord<-0.02)
						{
							
							m_itemIsClicked=false;
							

						}


					}

					// Example: pressing at world y 3 with the scroll at 1 gives an offset of 2,
					// and moving to 4 gives 4 - 2 - 1 = 1, a target y of 2.
					m_delta_moving=Camera.main.ScreenToWorldPoint(touch.position).y-m_delta_position-tr_scroll.localPosition.y;

					// The target y is clamped to 1..ceiling; for example, with a ceiling of 7.69,
					// a target of 9 becomes 7.69 and a target of 0.5 becomes 1.
					if(tr_scroll.localPosition.y+m_delta_moving<md_maxi[View.m_currentScene][m_currentItem])
					{
						if(tr_scroll.localPosition.y+m_delta_moving>1)
						{

							tr_scroll.localPosition=new Vector3(tr_scroll.localPosition.x, tr_scroll.localPosition.y+m_delta_moving, tr_scroll.localPosition.z);

						}
						else if(tr_scroll.localPosition.y+m_delta_moving<1)
						{

							tr_scroll.localPosition=new Vector3(tr_scroll.localPosition.x, 1, tr_scroll.localPosition.z);

						}

					}
					else
					{
						if(tr_scroll.localPosition.y+m_delta_moving>md_maxi[View.m_currentScene][m_currentItem])
						{

							tr_scroll.localPosition=new Vector3(tr_scroll.localPosition.x, md_maxi[View.m_currentScene][m_currentItem], tr_scroll.localPosition.z);

						}
						else if(tr_scroll.localPosition.y+m_delta_moving<1)
						{

							tr_scroll.localPosition=new Vector3(tr_scroll.localPosition.x, 1, tr_scroll.localPosition.z);

						}

					}

				}

			}

		}

	}




	/// <summary>
	/// The main menu and location choice hide the cupboard; every other scene shows it and puts the
	/// girl at a fixed spot.
	/// </summary>
	public void f_changeLocation(int _scene)
	{


		if(_scene==View.m_scene_mainMenu || _scene==View.m_scene_chooseLocation)
		{
			
			obj_cupboard.SetActive(false);
			
		}
		else
		{
			
			obj_cupboard.SetActive(true);
			
			girl.transform.position=new Vector3(-0.637f, 0.23f, 0);
			
			// Every outfit scene opens on the hair category.
			f_showSpritesOnCupBoard(Girl.b_hair_front);
			
		}

		




	}




	/// <summary>
	/// Both layers get the same index i, and all slots start at the origin until
	/// f_showSpritesOnCupBoard places them.
	/// </summary>
	private void f_createItems()
	{

		for(int i=0;i<50;i++)
		{

			GameObject obj=Instantiate(obj_cupboard_item,  Vector3.zero, Quaternion.identity) as GameObject;

			GameObject obj1=Instantiate(obj_cupboard_item,  Vector3.zero, Quaternion.identity) as GameObject;

			obj.transform.parent=tr_scroll;

			obj.GetComponent<CupBoard_Item>().m_index=i;

			obj1.transform.parent=tr_scroll;

			obj1.GetComponent<CupBoard_Item>().m_index=i;


			ml_cupboard_items.Add(obj.GetComponent<CupBoard_Item>());

			ml_cupboard_items1.Add(obj1.GetComponent<CupBoard_Item>());



		}




	}






	/// <summary>
	/// Fills slots from index 0 for the given category, empties the rest, and resets the scroll to
	/// its lower bound of y 1.
	/// </summary>
	public void f_showSpritesOnCupBoard(int _item)
	{

		m_currentItem=_item;
		
		tr_scroll.localPosition=new Vector3(-0.8f, 1, -0.2f);
		
		if(_item==Girl.b_hair_front)
		{
			
			for(int i=0;i<ml_spr_hair.Count;i++)
			{
				
				ml_cupboard_items[i].m_spr.sprite=ml_spr_hair[i];
				
				// Hair alone fills the back layer, which takes its sprite and position from the
				// parallel hair lists.
				ml_cupboard_items1[i].m_spr.sprite=ml_spr_hair1[i];

				
				ml_cupboard_items[i].transform.localPosition=ml_v_hair_front[i];
				
				ml_cupboard_items1[i].transform.localPosition=ml_v_hair_front1[i];
				
				
				// Destroy takes effect at the end of the frame, while AddComponent adds the new
				// collider at once, so the new one is sized to the sprite just set.
				Destroy(ml_cupboard_items[i].gameObject.GetComponent<BoxCollider>());
				
				ml_cupboard_items[i].gameObject.AddComponent("BoxCollider");

				
				// Other categories leave their scale on the slot, so hair resets it to 1.
				ml_cupboard_items[i].transform.localScale=new Vector3(1, 1, 1);
				
			}
			
			// Slots past the hair icons lose what the last category left in them.
			for(int i=ml_spr_hair.Count;i<ml_cupboard_items.Count;i++)
			{
				
				ml_cupboard_items[i].m_spr.sprite=null;
				
				ml_cupboard_items1[i].m_spr.sprite=null;
				
				// Without a collider, an empty slot cannot be hit by the raycast in Update and so
				// cannot be picked.
				Destroy(ml_cupboard_items[i].gameObject.GetComponent<BoxCollider>());
				
			}
			
		}
		else
		{
			for(int i=0;i<ml_cupboard_items.Count;i++)
			{
				
				// The girl's sprite list for this scene and category sets the filled-slot count
				// even when the sprites themselves come from ml_spr_swimwear or ml_spr_flowers.
				if(i<mc_girl.md_girls_scenes[View.m_currentScene][_item].Count)
				{
					
					
					// Only hair has a back layer, so every other category clears it.
					ml_cupboard_items1[i].m_spr.sprite=null;
					
					if(View.m_currentScene==View.m_scene_beach && _item==Girl.d_swimwear1)
					{

						ml_cupboard_items[i].m_spr.sprite=ml_spr_swimwear[i];

					}
					else if(View.m_currentScene==View.m_scene_marriage && _item==Girl.d_flowers)
					{

						ml_cupboard_items[i].m_spr.sprite=ml_spr_flowers[i];

					}
					else
					{
						ml_cupboard_items[i].m_spr.sprite=mc_girl.md_girls_scenes[View.m_currentScene][_item][i];

					}


					// Position comes from md_v_girls_scenes and scale from md_scale_girls_scenes,
					// so both need an entry for this category.
					ml_cupboard_items[i].transform.localPosition=md_v_girls_scenes[View.m_currentScene][_item][i];
					
					
					ml_cupboard_items[i].transform.localScale=new Vector3(1, 1, 1)*md_scale_girls_scenes[_item];
					
					
					Destroy(ml_cupboard_items[i].gameObject.GetComponent<BoxCollider>());
					
					ml_cupboard_items[i].gameObject.AddComponent("BoxCollider");
					
					
					
				}
				else
				{
					
					// Slots past the count are emptied on both layers, and their collider is
					// removed.
					ml_cupboard_items[i].m_spr.sprite=null;
					
					ml_cupboard_items1[i].m_spr.sprite=null;
					
					Destroy(ml_cupboard_items[i].gameObject.GetComponent<BoxCollider>());
					

				}
				
				
				
			}
		}
		

	}







}
