/*
 * Builds and drives the dressed character for each scene. Awake links the inspector-filled sprite
 * and position lists into nested dictionaries keyed by scene and clothing slot. f_changeLocation
 * then shows each slot's first variant for the entered scene and asks for a new target outfit.
 * Player choices arrive through f_changeGirlItem, which stores the chosen variant index on the
 * slot's Girl_Item, updates its sprite and position, and compares every visible slot with its
 * randomly drawn target. When all match, a star animation plays and the task is switched on; each
 * Girl_Item's m_ml_index and m_generatedNum and the static flags on View carry the state between
 * calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Girl : MonoBehaviour {

    /// <summary>
    /// The slot constants are also indexes into ml_girl_items and keys in the per-scene
    /// dictionaries, so the order of ml_girl_items in the inspector must follow these values. Slots
    /// 0 and 7 are the two hair slots, which read md_hair instead of the scene tables.
    /// </summary>
    [HideInInspector]
    public const int b_hair_back = 0;
    [HideInInspector]
    public const int d_earrings_necklaces = 1;
    [HideInInspector]
    public const int d_shoes = 2;
    [HideInInspector]
    public const int d_down = 3;
    [HideInInspector]
    public const int d_up = 4;
    [HideInInspector]
    public const int d_dress = 5;
    [HideInInspector]
    public const int d_flowers = 6;
    [HideInInspector]
    public const int b_hair_front = 7;
    [HideInInspector]
    public const int d_swimwear1 = 8;
    [HideInInspector]
    public const int d_swimwear2 = 9;

    /// <summary>
    /// Passed as the sprite argument, this value clears a slot's sprite instead of showing a
    /// variant; slot indexes run from 0 to 9 and never equal it.
    /// </summary>
    private const int _sprNull = -5;


    private int m_isDressOrUpDown;
    

    public GameObject obj_girl;
	public Task mc_task;
    /// <summary>
    /// Cleared when the outfit matches the target or when the back button in Scene is pressed;
    /// while it is false, the next f_turnOffTask draws a new target.
    /// </summary>
    public bool m_taskIsRecieved;

    public Audio mc_audio;
    
    //For taska stars
    public SpriteRenderer m_star_sprren;
    public Anime mc_anime;

    //Dictionaryies
    public Dictionary<int, Dictionary<int, List<Sprite>>> md_girls_scenes = new Dictionary<int, Dictionary<int, List<Sprite>>>();
    public Dictionary<int, Dictionary<int, List<Vector3>>> md_v_girls_scenes = new Dictionary<int, Dictionary<int, List<Vector3>>>();

    public List<Sprite> ml_hair_back = new List<Sprite>();
    public List<Sprite> ml_hair_front = new List<Sprite>();
    public Dictionary<int, List<Sprite>> md_hair = new Dictionary<int, List<Sprite>>();

    public List<Vector3> ml_v_hair_back = new List<Vector3>();
    public List<Vector3> ml_v_hair_front = new List<Vector3>();
    public Dictionary<int, List<Vector3>> md_v_hair = new Dictionary<int, List<Vector3>>();

    public List<Sprite> ml_office_flowers = new List<Sprite>();
    public List<Sprite> ml_office_dress = new List<Sprite>();
    public List<Sprite> ml_office_earrings_necklaces = new List<Sprite>();
    public Dictionary<int, List<Sprite>> md_office_sprites = new Dictionary<int, List<Sprite>>();

    public List<Vector3> ml_v_office_flowers = new List<Vector3>();
    public List<Vector3> ml_v_office_dress = new List<Vector3>();
    public List<Vector3> ml_v_office_earrings_necklaces = new List<Vector3>();
    public Dictionary<int, List<Vector3>> md_v_office_sprites = new Dictionary<int, List<Vector3>>();

    public List<Sprite> ml_marriage_up = new List<Sprite>();
    public List<Sprite> ml_marriage_perch1 = new List<Sprite>();
    public List<Sprite> ml_marriage_perch2 = new List<Sprite>();
    public List<Sprite> ml_marriage_down = new List<Sprite>();
    public Dictionary<int, List<Sprite>> md_marriage_sprites = new Dictionary<int,List<Sprite>>();

    public List<Vector3> ml_v_marriage_up = new List<Vector3>();
    public List<Vector3> ml_v_marriage_perch1 = new List<Vector3>();
    public List<Vector3> ml_v_marriage_perch2 = new List<Vector3>();
    public List<Vector3> ml_v_marriage_down = new List<Vector3>();
    public Dictionary<int, List<Vector3>> md_v_marriage_sprites = new Dictionary<int, List<Vector3>>();

    public List<Sprite> ml_shop_down = new List<Sprite>();
    public List<Sprite> ml_shop_dress = new List<Sprite>();
    public List<Sprite> ml_shop_shoes = new List<Sprite>();
    public List<Sprite> ml_shop_up = new List<Sprite>();
    public Dictionary<int, List<Sprite>> md_shop_sprites = new Dictionary<int, List<Sprite>>();

    public List<Vector3> ml_v_shop_down = new List<Vector3>();
    public List<Vector3> ml_v_shop_dress = new List<Vector3>();
    public List<Vector3> ml_v_shop_shoes = new List<Vector3>();
    public List<Vector3> ml_v_shop_up = new List<Vector3>();
    public Dictionary<int, List<Vector3>> md_v_shop_sprites = new Dictionary<int, List<Vector3>>();

    public List<Sprite> ml_bowling_dress = new List<Sprite>();
    public List<Sprite> ml_bowling_shoes = new List<Sprite>();
    public Dictionary<int, List<Sprite>> md_bowling_sprites = new Dictionary<int, List<Sprite>>();

    public List<Vector3> ml_v_bowling_dress = new List<Vector3>();
    public List<Vector3> ml_v_bowling_shoes = new List<Vector3>();
    public Dictionary<int, List<Vector3>> md_v_bowling_sprites = new Dictionary<int, List<Vector3>>();

    public List<Sprite> ml_beach_dress = new List<Sprite>();
    public List<Sprite> ml_beach_shoes = new List<Sprite>();
    public Dictionary<int, List<Sprite>> md_beach_sprites = new Dictionary<int, List<Sprite>>();

    public List<Vector3> ml_v_beach_dress = new List<Vector3>();
    public List<Vector3> ml_v_beach_shoes = new List<Vector3>();
    public Dictionary<int, List<Vector3>> md_v_beach_sprites = new Dictionary<int, List<Vector3>>();

    public List<Girl_Item> ml_girl_items = new List<Girl_Item>();
    public List<Vector3> ml_vectors = new List<Vector3>();

    public List<Sprite> ml_stars = new List<Sprite>();



	// Use this for initialization
	void Awake () {
        /*Filling structures for hair*/
        md_hair[b_hair_back] = ml_hair_back;
        // The dictionaries hold references to the inspector lists, so later edits to those lists
        // show through them. Awake runs before any Start, so the tables are ready for calls made
        // from Start or later.
        md_hair[b_hair_front] = ml_hair_front;
        md_v_hair[b_hair_back] = ml_v_hair_back;
        md_v_hair[b_hair_front] = ml_v_hair_front;

        /*Filling structures for office*/
        md_office_sprites[d_flowers] = ml_office_flowers;
        md_office_sprites[d_dress] = ml_office_dress;
        md_office_sprites[d_earrings_necklaces] = ml_office_earrings_necklaces;
        md_v_office_sprites[d_flowers] = ml_v_office_flowers;
        md_v_office_sprites[d_dress] = ml_v_office_dress;
        md_v_office_sprites[d_earrings_necklaces] = ml_v_office_earrings_necklaces;

        /*Filling structures for marriage*/
        md_marriage_sprites[d_up] = ml_marriage_up;
        md_marriage_sprites[d_down] = ml_marriage_down;
        // Marriage has no dress or shoes slot, and its two swimwear slots take the perch lists. A
        // slot marked visible for a scene in ml_items_on_start_location must have an entry in that
        // scene's table, or the lookup throws KeyNotFoundException.
        md_marriage_sprites[d_swimwear1] = ml_marriage_perch1;
        md_marriage_sprites[d_swimwear2] = ml_marriage_perch2;
        md_v_marriage_sprites[d_up] = ml_v_marriage_up;
        md_v_marriage_sprites[d_down] = ml_v_marriage_down;
        md_v_marriage_sprites[d_swimwear1] = ml_v_marriage_perch1;
        md_v_marriage_sprites[d_swimwear2] = ml_v_marriage_perch2;

        /*Filling structures for shop*/
        md_shop_sprites[d_down] = ml_shop_down;
        md_shop_sprites[d_dress] = ml_shop_dress;
        md_shop_sprites[d_shoes] = ml_shop_shoes;
        md_shop_sprites[d_up] = ml_shop_up;
        md_v_shop_sprites[d_down] = ml_v_shop_down;
        md_v_shop_sprites[d_dress] = ml_v_shop_dress;
        md_v_shop_sprites[d_shoes] = ml_v_shop_shoes;
        md_v_shop_sprites[d_up] = ml_v_shop_up;

        /*Filling structures for bowling*/
        md_bowling_sprites[d_dress] = ml_bowling_dress;
        md_bowling_sprites[d_shoes] = ml_bowling_shoes;
        md_v_bowling_sprites[d_dress] = ml_v_bowling_dress;
        md_v_bowling_sprites[d_shoes] = ml_v_bowling_shoes;


        /*Filling structures for beach*/
        md_beach_sprites[d_dress] = ml_beach_dress;
        md_beach_sprites[d_shoes] = ml_beach_shoes;
        md_v_beach_sprites[d_dress] = ml_v_beach_dress;
        md_v_beach_sprites[d_shoes] = ml_v_beach_shoes;

        /*Filling Structures for all sprites*/
        md_girls_scenes[View.m_scene_office] = md_office_sprites;
        md_girls_scenes[View.m_scene_marriage] = md_marriage_sprites;
        md_girls_scenes[View.m_scene_shop] = md_shop_sprites;
        md_girls_scenes[View.m_scene_bowling] = md_bowling_sprites;
        md_girls_scenes[View.m_scene_beach] = md_beach_sprites;

        md_v_girls_scenes[View.m_scene_office] = md_v_office_sprites;
        md_v_girls_scenes[View.m_scene_marriage] = md_v_marriage_sprites;
        md_v_girls_scenes[View.m_scene_shop] = md_v_shop_sprites;
        md_v_girls_scenes[View.m_scene_bowling] = md_v_bowling_sprites;
        md_v_girls_scenes[View.m_scene_beach] = md_v_beach_sprites;
	}
	
	void Start () {
	
	}

    void Update()
    {
    }

    public void f_changeLocation(int _scene)
    {
        
        // The main menu and location choice hide the character, and nothing below runs.
        if (_scene == View.m_scene_mainMenu || _scene == View.m_scene_chooseLocation)
        {
            obj_girl.SetActive(false);
            return;
        }

        // The shop swaps draw order so the bottom sits above the dress; other scenes put the bottom
        // at 9 and the dress at 7.
        if(_scene == View.m_scene_shop)
        {
            ml_girl_items[d_dress].GetComponent<SpriteRenderer>().sortingOrder = 9;
            ml_girl_items[d_down].GetComponent<SpriteRenderer>().sortingOrder = 10;
        }

        else
        {
            ml_girl_items[d_dress].GetComponent<SpriteRenderer>().sortingOrder = 7;
            ml_girl_items[d_down].GetComponent<SpriteRenderer>().sortingOrder = 9;
        }


        obj_girl.SetActive(true);
        m_isDressOrUpDown = d_dress;

        // ml_vectors, and each Girl_Item's ml_items_on_start_location, are indexed by the offset
        // from View.m_scene_office. The office entry sits at 0, and the lists must follow the
        // order of the scene ids.
        obj_girl.transform.localPosition = ml_vectors[_scene - View.m_scene_office];

        for (int i = 0; i < ml_girl_items.Count; i++)
        {
            if(i == b_hair_back || i == b_hair_front)
            {
                // Hair ignores the scene tables and always starts at md_hair variant 0. A hair
                // slot hidden in this scene gets a null sprite but keeps its old position.
                if (ml_girl_items[i].ml_items_on_start_location[_scene - View.m_scene_office])
                {
                    ml_girl_items[i].m_spr_ren.sprite = md_hair[i][0];
                    ml_girl_items[i].transform.localPosition = md_v_hair[i][0];
                }

                else
                {
                    ml_girl_items[i].m_spr_ren.sprite = null;
                }
            }

            else if (ml_girl_items[i].ml_items_on_start_location[_scene - View.m_scene_office])
            {
                Debug.Log(i);
                ml_girl_items[i].m_spr_ren.sprite = md_girls_scenes[_scene][i][0];
                ml_girl_items[i].transform.localPosition = md_v_girls_scenes[_scene][i][0];
            }

            else
            {
                ml_girl_items[i].m_spr_ren.sprite = null;
            }

            // Every slot, shown or hidden, restarts at variant 0, so a choice carried over from
            // the last scene cannot count toward the new target.
            ml_girl_items[i].m_ml_index = 0;
        }

        // f_turnOffTask draws a new target only while m_taskIsRecieved is false. The draw reads
        // View.m_currentScene rather than _scene, so it uses whatever scene View holds at this
        // moment.
        f_turnOffTask();
    }

    /// <summary>
    /// True while another hair variant exists after the current one. With 3 sprites, index 1 gives
    /// 2 &lt; 3 (true) and index 2 gives 3 &lt; 3 (false).
    /// </summary>
    private bool f_hair_isMLIndexCanGrow(int _item)
    {
        if (ml_girl_items[_item].m_ml_index + 1 < md_hair[_item].Count)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Shows the variant at the slot's m_ml_index, so callers set that index first. _sprite matters
    /// only when it equals _sprNull, which clears the sprite.
    /// </summary>
    private void f_hair_setSprite(int _item, int _sprite)
    {
        if(_sprite == _sprNull)
        {
            ml_girl_items[_item].m_spr_ren.sprite = null;
        }

        else
        {
            ml_girl_items[_item].m_spr_ren.sprite = md_hair[_item][ml_girl_items[_item].m_ml_index];
            ml_girl_items[_item].transform.localPosition = md_v_hair[_item][ml_girl_items[_item].m_ml_index];
        }
    }


    private void f_setSprite(int _item, int _sprite)
    {
        if (_sprite == _sprNull)
        {
            ml_girl_items[_item].m_spr_ren.sprite = null;
            return;
        }
        
        // The two swimwear slots form one piece: slot 8's index also selects slot 9's sprite and
        // position. Slot 9's lists therefore need at least as many entries as slot 8's, and slot
        // 9's own m_ml_index is left unchanged.
        if(_item == d_swimwear1)
        {
            ml_girl_items[_item].m_spr_ren.sprite = md_girls_scenes[View.m_currentScene][_item][ml_girl_items[_item].m_ml_index];
            ml_girl_items[_item].transform.localPosition = md_v_girls_scenes[View.m_currentScene][_item][ml_girl_items[_item].m_ml_index];
            ml_girl_items[_item + 1].m_spr_ren.sprite = md_girls_scenes[View.m_currentScene][_item + 1][ml_girl_items[_item].m_ml_index];
            ml_girl_items[_item + 1].transform.localPosition = md_v_girls_scenes[View.m_currentScene][_item + 1][ml_girl_items[_item].m_ml_index];
        }

        else
        {
            ml_girl_items[_item].m_spr_ren.sprite = md_girls_scenes[View.m_currentScene][_item][ml_girl_items[_item].m_ml_index];
            ml_girl_items[_item].transform.localPosition = md_v_girls_scenes[View.m_currentScene][_item][ml_girl_items[_item].m_ml_index];
        }
        
    }


    public void f_changeGirlItem(int _but, int _ml_index)
    {
        mc_audio.f_playPlayer(Audio.clip_player_ChooseDress);

        // Front and back hair are one choice and both take the same index, so the front and back
        // lists must be paired entry by entry.
        if(_but == b_hair_front)
        {
            ml_girl_items[b_hair_front].m_ml_index = _ml_index;
            f_hair_setSprite(b_hair_front, b_hair_front);

            ml_girl_items[b_hair_back].m_ml_index = _ml_index;
            f_hair_setSprite(b_hair_back, b_hair_back);
        }

        else
        {
            ml_girl_items[_but].m_ml_index = _ml_index;
            f_setSprite(_but, _but);
        }

        f_ifCurrentDressedOn();
    }

    public void f_turnOnTask()
    {
        mc_task.f_turnOnTask();
        View.m_taskIsTurnedOn = true;
    }

    public void f_turnOffTask()
    {
        if(!m_taskIsRecieved)
        {
            m_taskIsRecieved = true;
            f_dressOnForTask();
        }

        View.m_taskIsTurnedOn = false;
    }


    /// <summary>
    /// Picks a target variant for each slot visible in the current scene. Both hair slots share one
    /// number drawn from the back-hair count so that front and back match. Random.Range with ints
    /// excludes the upper bound, so 4 back-hair sprites give 0 to 3. Other slots draw from their
    /// own scene list, and hidden slots keep their old m_generatedNum.
    /// </summary>
    private void f_generateTaskItems()
    {
        int _num = Random.Range(0, md_hair[b_hair_back].Count);

        for (int i = 0; i < ml_girl_items.Count; i++)
        {
            if (ml_girl_items[i].ml_items_on_start_location[View.m_currentScene - View.m_scene_office])
            {
                if (i == b_hair_back || i == b_hair_front)
                    ml_girl_items[i].m_generatedNum = _num;

                else
                {
                    ml_girl_items[i].m_generatedNum = Random.Range(0, md_girls_scenes[View.m_currentScene][i].Count);
                }
            }
        }
    }

    public void f_dressOnForTask()
    {
        f_generateTaskItems();

        for (int i = 0; i < ml_girl_items.Count; i++)
        {
            if(i == b_hair_back || i == b_hair_front)
            {
                if(ml_girl_items[i].ml_items_on_start_location[View.m_currentScene - View.m_scene_office])
                {
                }
            }
            
            else if(ml_girl_items[i].ml_items_on_start_location[View.m_currentScene - View.m_scene_office])
            {
            }
        }
    }

    public void f_ifCurrentDressedOn()
    {
        // The current scene is handed to the Anime component on every check, whether or not the
        // outfit matches.
        mc_anime.f_setSprites(View.m_currentScene);

        bool _isDressed = true;

        // Only slots shown in the current scene take part. Each compares its chosen index with its
        // target, and a single mismatch keeps _isDressed false.
        for (int i = 0; i < ml_girl_items.Count; i++)
        {
            if (ml_girl_items[i].ml_items_on_start_location[View.m_currentScene - View.m_scene_office])
            {
                if (!ml_girl_items[i].f_ifCurrentDressedOn())
                {
                    _isDressed = false;
                }
            }
        }

        if (_isDressed)
        {
            m_taskIsRecieved = false;

            mc_audio.f_playPlayer(Audio.clip_player_AllRight);
            // The coroutine is started by its name, so renaming c_stars without changing this
            // string stops the stars without a compile error.
            StartCoroutine("c_stars");

            f_turnOnTask();
        }
    }


    /// <summary>
    /// Shows 20 frames at 0.1-second steps, about two seconds, cycling through ml_stars and
    /// wrapping to the start; with 3 sprites the frames go 0, 1, 2, 0, 1 and so on. It reads index
    /// 0 first, so ml_stars needs at least one sprite, and the renderer is cleared at the end.
    /// </summary>
    private IEnumerator c_stars()
    {
        int _num = 0;

        int _ind = 0;

        while (_num < 20)
        {
            yield return new WaitForSeconds(0.1f);

            _num++;

            m_star_sprren.sprite = ml_stars[_ind];

            _ind = (_ind + 1 < ml_stars.Count) ? _ind + 1 : 0;
        }

        m_star_sprren.sprite = null;
    }
}
