using UnityEngine;
using System.Collections.Generic;

public class DB : MonoBehaviour
{



    /// <summary>
    /// Sprites kept in the inspector for other scripts to read.
    /// </summary>
    public List<Sprite> ml_spr_button_ready=new List<Sprite>();



    // Use this for initialization
    void Start()
    {


        
    }



    // Update is called once per frame
    void Update()
    {

    }

}
