/*
 * Animates a sprite that rises while it spins and fades out: f_startData starts a run with a
 * random rise speed, and Update moves it each frame until it passes y 1.4.
 */
using UnityEngine;

public class Ani_Item : MonoBehaviour {

	public SpriteRenderer m_spr;
	
	[HideInInspector]
	public bool isMoving;
	
	private float m_time;
	private float m_max_time = 0.02f;
	private float m_delta_Ypos = 0.03f;
	private float rotation_corner_money 	= 0;
	private float rotation_corner_money_step= 5;
	
	private  int k=0;
	private float m_a = 1;
	private float koef = 1;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(isMoving)
		{
			m_time = 0;
			// The angle grows by a fixed step each frame, so how fast it spins depends on the
			// frame rate.
			rotation_corner_money 	  			 -= rotation_corner_money_step;
			// The sprite rises at 1/koef units per second, so koef from 0.6 to 1 gives about 1.67
			// to 1 unit per second.
			transform.position = new Vector3(transform.position.x,transform.position.y+Time.deltaTime/koef, transform.position.z);	
			transform.rotation = Quaternion.Euler(new Vector3(0f,0f,rotation_corner_money));
			if(transform.position.y > 1.4f)
			{
				isMoving = false;
			}
			k++;	
			// The fade starts at frame 21 and drops alpha by 0.05 per frame, so alpha reaches 0
			// twenty frames later.
			if(k>20) m_a-=0.05f;
			m_spr.color = new Color(1f,1f,1f,m_a);
		}
	}
	
	public void f_speedHighter()
	{
		m_delta_Ypos = 0.05f;
		m_max_time -= 0.02f;
		rotation_corner_money_step = 15;
	}

	public void f_startData()
	{
		koef = Random.Range(0.6f,1f);
		k=0;
		m_a = 1;
		m_spr.color = new Color(1f,1f,1f,m_a);
		isMoving = true;
	
	}
}
