/*
 * Plays background music on one source and effect sounds on another, picking clips from inspector
 * lists by the index constants. The static switch only blocks new playback; the stop methods run
 * whatever its value.
 */
using UnityEngine;
using System.Collections.Generic;

public  class Audio : MonoBehaviour {

	/// <summary>
	/// This is static, so every instance shares it. Turning it off does not stop a track that is
	/// already playing.
	/// </summary>
	public static bool 	m_isTurnedOn	= true;

	/// <summary>
	/// These are indices into ml_clips_back, so the list must be filled in this order.
	/// </summary>
	public const int 	clip_back_MainMenu     = 0;
	public const int 	clip_back_ChooseLocation     = 1;
	public const int 	clip_back_Scene_1    = 2;
	public const int 	clip_back_Scene_2   = 3;
	public const int 	clip_back_Scene_3   = 4;
	public const int 	clip_back_Scene_4   = 5;
	public const int 	clip_back_Scene_5   = 6;
	public const int 	clip_back_Scene_6   = 7;
	
	/// <summary>
	/// These are indices into ml_clips_player, which must follow this order.
	/// </summary>
	public const int 	clip_player_PushButton     = 0;
	public const int 	clip_player_ChooseDress     = 1;
	public const int 	clip_player_AllRight     = 2;
	public const int 	clip_player_PushButton_Other     = 3;

	
	public AudioSource au_back;
	public AudioSource au_player;

	
	public List<AudioClip>					ml_clips_back		= new List<AudioClip>();
	public List<AudioClip>					ml_clips_player		= new List<AudioClip>();
	
	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void f_playBack(int _track)
	{
				
		if(m_isTurnedOn)
		{
			au_back.volume = 0f;
			au_back.Stop();
			au_back.volume = 0.3f;
			// An index outside the list throws ArgumentOutOfRangeException.
			au_back.clip = ml_clips_back[_track];
			au_back.Play();
		}

	}

	public void f_stopBack()
	{
		au_back.volume = 0f;
		au_back.Stop();
	}

	public void f_playPlayer(int _track)
	{
		if(m_isTurnedOn)
		{

			au_player.volume = 0f;
			au_player.Stop();
			// Both button-press clips play at 0.4 volume and all other effects at full volume.
			if(_track == Audio.clip_player_PushButton_Other || _track == Audio.clip_player_PushButton)
			{
				au_player.volume = 0.4f;
			}
			else
			{
				au_player.volume = 1f;
			}
			// PlayOneShot scales the clip by the source volume set just above.
			au_player.PlayOneShot(ml_clips_player[_track]);

		}

	}


	public void f_stopPlayer()
	{
		au_player.volume = 0f;
		au_player.Stop();
	}





}
