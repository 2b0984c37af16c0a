using UnityEngine;

public class Button_Item : MonoBehaviour {

	public int m_index;
	 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Pressed state is 93% of full size on all three axes.
	/// </summary>
	public void f_buttonDown()
	{
	
		transform.localScale = new Vector3(0.93f,0.93f,0.93f);
	}
	
	public void f_buttonUp()
	{
		transform.localScale = new Vector3(1f,1f,1f);
	}
}
