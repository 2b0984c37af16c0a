using UnityEngine;

/// <summary>
/// One icon slot in the cupboard. The hit test finds it by the tag obj_cupboard_item.
/// </summary>
public class CupBoard_Item : MonoBehaviour {

	[HideInInspector]
	public int m_index;

	public SpriteRenderer m_spr;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
