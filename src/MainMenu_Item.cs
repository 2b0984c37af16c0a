/*
 * Carries the m_index that MainMenu switches on, and scales the item to 0.93 while pressed and
 * back to 1 on release.
 */
using UnityEngine;

public class MainMenu_Item : MonoBehaviour {

    public int m_index;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void f_buttonDown()
    {
        transform.localScale = new Vector3(0.93f, 0.93f, 0.93f);
    }

    public void f_buttonUp()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
