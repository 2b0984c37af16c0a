/*
 * Moves the object at start to the screen's left edge, or mirrors that x for the right side. The
 * mirrored value only lands on the right edge when the camera is centered on x 0.
 */
using UnityEngine;

public class Autoborder : MonoBehaviour {

	public Autoborber me_autoborder = Autoborber.Left;


	public enum Autoborber
	{
		Left,
		Right
	};

	// Use this for initialization
	void Start () {

		if(gameObject.name == "obj_cupboard")
		{
			// Only the x of screen column 0 is used, and one named object gets an extra 0.07 x
			// offset.
			var left = Camera.main.ScreenToWorldPoint(new Vector3(0,121f,0));
			transform.position = new Vector3(((me_autoborder==Autoborber.Right) ? -left.x : left.x)+0.07f,transform.position.y,transform.position.z);
		}
		else
		{
			var left = Camera.main.ScreenToWorldPoint(new Vector3(0,121f,0));
			transform.position = new Vector3((me_autoborder==Autoborber.Right) ? -left.x : left.x, transform.position.y, transform.position.z);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
