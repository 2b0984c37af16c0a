using UnityEngine;
using System.Collections.Generic;

public class Anime : MonoBehaviour
{
	public Transform par_trans;
	/// <summary>
	/// Prefab cloned twenty times in f_createItems; each clone's Ani_Item component is added to
	/// ml_ani_items, or null if the prefab has none.
	/// </summary>
	public GameObject obj_game;
	public List<Sprite> ml_anime_office = new List<Sprite>();
	public List<Sprite> ml_anime_marriage = new List<Sprite>();
	public List<Sprite> ml_anime_shop = new List<Sprite>();
	public List<Sprite> ml_anime_bowling = new List<Sprite>();
	public List<Sprite> ml_anime_beach = new List<Sprite>();
	public List<Sprite> ml_anime_disco = new List<Sprite>();
	public ParticleSystem ps, ps1, ps2, ps3, ps4, ps5, ps6;
	public SpriteRenderer spr;
	/// <summary>
	/// Filled in Awake with references to the six lists above, not copies, so later edits to a list
	/// show up here; the indexer overwrites rather than throws if two scene keys are equal.
	/// </summary>
	public Dictionary<int, List<Sprite>> md_anime = new Dictionary<int, List<Sprite>>();

	public List<Ani_Item> ml_ani_items = new List<Ani_Item>();
	
	void Awake()
	{
		// Keyed by scene, the same scenes that f_setSprites branches on.
		md_anime[View.m_scene_office] = ml_anime_office;
		md_anime[View.m_scene_marriage] = ml_anime_marriage;
		md_anime[View.m_scene_shop] = ml_anime_shop;
		md_anime[View.m_scene_bowling] = ml_anime_bowling;
		md_anime[View.m_scene_beach] = ml_anime_beach;
		md_anime[View.m_scene_disco] = ml_anime_disco;
	}

	// Use this for initialization
	void Start()
	{
		f_createItems();
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	void f_createItems()
	{
		// The item count is fixed at twenty and items are created once, in Start.
		for (int i = 0; i < 20; i++)
		{
			GameObject go = Instantiate(obj_game, Vector3.zero, Quaternion.identity) as GameObject;
			// Each clone is spawned at the world origin and then parented to par_trans, which
			// keeps that world position.
			go.transform.parent = par_trans;
			ml_ani_items.Add(go.GetComponent<Ani_Item>());
		}
	}

	/// <summary>
	/// Restarts the particle systems chosen by the scene, despite the name; no sprite list is read.
	/// Each branch copies spr's sorting layer and places the particles above spr, for example spr
	/// order 10 gives 60. Systems from other branches are left as they are.
	/// </summary>
	public void f_setSprites(int _scene)
	{
		if (_scene == View.m_scene_marriage)
		{
			// Stopping first makes Play restart emission from the beginning.
			ps2.Stop();
			ps3.Stop();
			ps2.renderer.sortingLayerID = spr.sortingLayerID;
			// Copying spr's layer and adding 50 keeps the particles drawn in front of spr; the shop
			// uses only 5.
			ps2.renderer.sortingOrder = spr.sortingOrder + 50;
			ps3.renderer.sortingLayerID = spr.sortingLayerID;
			ps3.renderer.sortingOrder = spr.sortingOrder + 50;
			ps3.Play ();
			ps2.Play ();
		}
		else if (_scene == View.m_scene_shop)
		{
			ps6.Stop();
			ps6.renderer.sortingLayerID = spr.sortingLayerID;
			// With spr at order 10 this gives 15.
			ps6.renderer.sortingOrder = spr.sortingOrder + 5;
			ps6.Play ();
		}
		else if (_scene == View.m_scene_beach)
		{
			ps5.Stop();
			ps5.renderer.sortingLayerID = spr.sortingLayerID;
			ps5.renderer.sortingOrder = spr.sortingOrder + 50;
			ps5.Play ();
		}
		else if (_scene == View.m_scene_bowling)
		{
			ps4.Stop();
			ps4.renderer.sortingLayerID = spr.sortingLayerID;
			ps4.renderer.sortingOrder = spr.sortingOrder + 50;
			ps4.Play ();
		}
		else
		{
			// Any scene other than marriage, shop, bowling or beach lands here, office and disco too.
			ps.Stop();
			ps1.Stop();
			ps.renderer.sortingLayerID = spr.sortingLayerID;
			ps.renderer.sortingOrder = spr.sortingOrder + 50;
			ps1.renderer.sortingLayerID = spr.sortingLayerID;
			ps1.renderer.sortingOrder = spr.sortingOrder + 50;
			ps.Play ();
			ps1.Play ();
		}
	}
}
