using UnityEngine;

public class Board_Menu_Item : MonoBehaviour {

	public SpriteRenderer obj_bg_icon;
	public SpriteRenderer obj_icon;

	public int index;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Shrinks to 97% of full size while the item is pressed; pushUp restores it.
	/// </summary>
	public void pushDown()
	{
		transform.localScale = new Vector3(0.97f,0.97f,1f);
	}
	
	public void pushUp()
	{
		transform.localScale = Vector3.one;
	}
}
