/*
 * Scales the card by its world distance from x 0 each frame while m_isMovingStarted is true. It
 * marks the card as pushable only near the center.
 */
using UnityEngine;

public class ChooseLocation_Item : MonoBehaviour {

	float 					m_scale;


	public SpriteRenderer	m_location;

	[HideInInspector]
	public int				m_index;
	public bool				m_isMovingStarted;
	public bool 			m_isCanPushed;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(m_isMovingStarted)
		{

			m_scale = (transform.position.x < 0) ? transform.position.x*-1 : transform.position.x;
			// Within 0.2 of x 0 the scale is 1 minus the distance, otherwise 0.8. Pushable needs a
			// scale above 0.9, so |x| must be under 0.1; x 0.05 gives 0.95.
			m_scale = (m_scale < 0.2) ? 1f - m_scale : 0.8f;
			transform.localScale = new Vector3(m_scale,m_scale,m_scale);
			m_isCanPushed = (m_scale > 0.9f) ? true : false;


		}
	}

	public void f_start(int _index)
	{
		m_index = _index;
		m_isMovingStarted = true;

	}
}
