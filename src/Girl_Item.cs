using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One slot of the character, with its chosen index and the task's target index.
/// </summary>
public class Girl_Item : MonoBehaviour {

    public SpriteRenderer m_spr_ren;
    [HideInInspector]
    public int m_ml_index;

    [HideInInspector]
    public int m_generatedNum;

    /// <summary>
    /// One entry per scene counted from scene_office.
    /// </summary>
    public List<bool> ml_items_on_start_location = new List<bool>(); //true - visible, false - invisible
    public List<bool> ml_items_current_locations = new List<bool>(); //true - visible, false - invisible

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// A slot matches when its chosen index equals the generated one.
    /// </summary>
    public bool f_ifCurrentDressedOn()
    {
        if (m_ml_index == m_generatedNum)
        {
            return true;
        }

        return false;
    }
    
}
