using UnityEngine;

/// <summary>
/// m_isReadyForChecking is hidden from the Inspector and only set from code.
/// </summary>
public class Button_Ready : Button_Item {

	public SpriteRenderer m_spr;
	[HideInInspector]
	public bool m_isReadyForChecking;



	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
