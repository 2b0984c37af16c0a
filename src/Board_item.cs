/*
 * Holds the renderers and objects of one board entry and its index. pushDown shrinks the entry to
 * 97 percent as press feedback, and pushUp restores full scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class Board_item : MonoBehaviour {


	public SpriteRenderer obj_bg_price;
	public SpriteRenderer obj_icon;
	public GameObject obj_price;
	public GameObject obj_buy;

	public int index;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public List<SpriteRenderer> 						ml_numbers = new List<SpriteRenderer>();

	public void pushDown()
	{
		transform.localScale = new Vector3(0.97f,0.97f,1f);
	}

	public void pushUp()
	{
		transform.localScale = Vector3.one;
	}
}
