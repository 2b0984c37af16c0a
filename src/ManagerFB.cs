/*
 * Wraps the Facebook Unity SDK. FB_Init starts it, and the init callback logs in at once with a
 * fixed permission list, then reports the login state to the View found by the "scripts" tag.
 * Other methods ask for profile data, open feed and app-request dialogs, or capture the screen as
 * a PNG and upload it to the user's photos through the Graph API. m_init gates FB_Login and
 * FB_Logout clears it, so logging in again after a logout needs another FB_Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;

public class ManagerFB : MonoBehaviour {

	/// <summary>
	/// The init callback sets this. FB_Login does nothing while it is false.
	/// </summary>
	bool 					m_init;
	public Dictionary<string, string> md_UserInfo = new Dictionary<string, string>();
	View mc_view;

	void Awake()
	{
        // If no object has the "scripts" tag, the lookup returns null and GetComponent throws.
        mc_view = GameObject.FindGameObjectWithTag("scripts").GetComponent<View>();
	}



	public void OnScore(FBResult _FBResult)
	{
		FBUtil.DeserializeScores(_FBResult.Text);
	}

	
	public void GetScoreCallBack(FBResult _result) {
			try {
				var scoresList = FBUtil.DeserializeScores(_result.Text);
				
				foreach(object score in scoresList ) {
					// Each entry must be a dictionary whose "user" dictionary has a string "id".
					// Any other shape throws and is logged by the catch below.
					var entry = (Dictionary<string, object>) score;
					var user = (Dictionary<string, object>) entry["user"];
					string userId = (string) user["id"];
					if(string.Equals(userId,FB.UserId))
					{
					}
					
				}

			} catch(System.Exception e) {
				Debug.Log(e.Message);
			}
		}


	public void FB_Init()
	{
		MonoBehaviour.print("fb_init");
		// FB_OnInit runs once the SDK is ready and starts the login.
		FB.Init(FB_OnInit, FB_OnUnityDisplay );	
	}

	private void FB_OnInit()
	{
		m_init = true;
		print(">>_"+FB.IsLoggedIn);
		FB_Login();

	}

	private void FB_OnUnityDisplay(bool isUnityDisplay)
	{
	}

	public bool s_isLogin
	{
		get
		{
			return FB.IsLoggedIn;
		}
	}

	public void FB_Login()
	{
		if (m_init)
		{
			if (!FB.IsLoggedIn)
				FB.Login("public_profile,email,publish_actions,user_friends", LoginCallback);
          
			else{
                // When already logged in, the method logs out and asks for login again. The logout
                // also schedules LogoutCallback 0.55 s later, so View gets a second state report
                // from that timer.
                FB_Logout();
                FB.Login("public_profile,email,publish_actions,user_friends", LoginCallback); 
			}
		}
		
	}


	void LoginCallback(FBResult result)
	{
        // View is told the login state whether the call failed or not.
        if (result.Error != null)
        {
			MonoBehaviour.print("__1__");
			Debug.Log("OnloginError= "+result.Error);
        }
		else
		{
		MonoBehaviour.print("__2__");
			Debug.Log("OnLoginAUTH=OK");
		}
	
		mc_view.f_FB_OnInit(FB.IsLoggedIn);

	}

	public void FB_Logout()
	{
		m_init = false;
		FB.Logout();		
		// The logout state is reported by a timer rather than by an SDK callback.
		Invoke("LogoutCallback",0.55f);
	}

	void LogoutCallback()
	{
		mc_view.f_FB_OnInit(FB.IsLoggedIn);
	}
	
	public void FB_UserInfo()
	{
		// This asks for the user's id, first name, and up to 100 friends with their first names
		// and ids.
		FB.API("/me?fields=id,first_name,friends.limit(100).fields(first_name,id)", Facebook.HttpMethod.GET, OnAPI);
	}

    void FB_UserPhoto()
    {
        FB.API(FBUtil.GetPictureURL("me", 50, 50), Facebook.HttpMethod.GET, OnMyPicture);
    }

	void OnAPI(FBResult _FBResult)
	{
		if (_FBResult.Error != null)
		{
        MonoBehaviour.print("NOT");
			// On error the same request is sent again with this method as callback, so it repeats
			// until one call succeeds.
			FB.API("/me?fields=id,first_name,friends.limit(100).fields(first_name,id)", Facebook.HttpMethod.GET, OnAPI);
			return;
		}
		// The parsed profile replaces the whole dictionary instead of merging into it.
		md_UserInfo = FBUtil.DeserializeJSONProfile(_FBResult.Text);
		foreach(KeyValuePair<string, string> _para in md_UserInfo)
		{
		MonoBehaviour.print(_para.Key.ToString() +" <<  >> "+_para.Value.ToString());
		}
	}
    void OnMyPicture(FBResult _FBResult)
    {
    }

	public void FB_AddFriends()
	{
		List<object> para = new List<object>();
		para.Add("[\"all\"]");
		// The dialog is filtered to all friends and capped at 21 recipients.
		FB.AppRequest("FriendsMessage", null,para,null, 21,string.Empty, "Add Friends", OnAddFriends);
	}

	public void OnAddFriends(FBResult _result)
	{
	}

	public void FB_AddFriend(string[] _idFriend)
	{
		List<object> para = new List<object>();
		para.Add("[\"all\"]");
		// This sends the same request as FB_AddFriends but with no recipient cap.
		FB.AppRequest("FriendsMessage", null,para,null,null, string.Empty, "Add Friend", OnAddFriend);
	}




	public void OnAddFriend(FBResult _result)
	{

	}


	public void FB_WallPost(string _toId)
	{
		// This opens a feed dialog with a fixed link, title, caption, description and picture.
		FB.Feed(string.Empty, "https://play.google.com/store/apps/details?id=com.MiroRen.DressUp",
		        "Dress Up","Do you like the world of high fashion? you want to become a fashion designer? You have exquisite taste? Then you will like our cloakroom - bright and beautiful game for girls.",
		        "Dress Up - Games for Girls","http://images.example/media/fb/dressup.png",string.Empty,string.Empty,string.Empty,string.Empty,null, OnWallPost );
	}

	void OnWallPost (FBResult _result)
	{
		if (_result.Error!= null)
		{
			MonoBehaviour.print( _result.Error);
		}
	}

	public void FB_ScreenShot(string _imageMess)
	{
		StartCoroutine("ScreenShotSend",_imageMess);
	}

	IEnumerator ScreenShotSend(string _imageMess)
	{
		// Waiting for the end of the frame lets ReadPixels copy the fully rendered frame.
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height =  Screen.height;
	
		var tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0,0,width,height), 0, 0);
		tex.Apply ();

		byte[] screenshot = tex.EncodeToPNG();
		// The texture is freed once its PNG bytes exist, since only the bytes go into the form.
		Destroy(tex);
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "girl.png");
		// include a message that will accompany your image
		wwwForm.AddField("message", (_imageMess.Length>0) ? _imageMess : "Hi");
		
		// invoke the graph API, and post the image
		FB.API("me/photos", Facebook.HttpMethod.POST, OnScreenShot, wwwForm);

        

        // The camera reset runs right after the upload is sent, without waiting for OnScreenShot.
        CameraReStart();
	}

	void CameraReStart()
	{
        mc_view.f_fb_CameraReset();
	}

	void OnScreenShot(FBResult _result)
	{
	}
}
