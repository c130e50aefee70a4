/*
 * Wraps the Facebook SDK for login and wall posts. Start calls FB.Init, and HasFacebook stays
 * false until the init callback sets it, so SimpleShare and FbLogin refuse to act before then.
 * SimpleShare builds a feed post from localized strings chosen by the mask value, remembers that
 * value, and posts to the user's feed. The reply handler then records the value in GameData and
 * grants scrap for boss-kill posts. Only the last mask value is kept, so the handler always
 * credits the most recent share request.
 */
using System.Collections.Generic;
using Facebook;
using Melrotor;
using UnityEngine;

public class FacebookWrapper
{
	/// <summary>
	/// Public and writable, although this class sets it only in FbOnInitComplete.
	/// </summary>
	public bool _HasFacebook = false;

	string FbTypeName; // for debug purposes

	public bool HasFacebook {
		get { return _HasFacebook; }
	}

	public bool IsLoggedIn {
		get { return FB.IsLoggedIn; }
	}

	public string UserId {
		get { return FB.UserId; }
	}

	public void Start()
	{
		FbTypeName = typeof(FB).FullName;

		bool enabled = true;
		if( enabled) {
			if( A.Log)Debug.Log(string.Format("FB.Init STARTED {0} for {1}", Time.time, FbTypeName));
			FB.Init( FbOnInitComplete, FbOnHideUnity);
		}
		else
		{
			if( A.Log)Debug.Log(string.Format("FB.Init DISABLED {0} for {1} - FACEBOOK not AVAILABLE", Time.time, FbTypeName));
			_HasFacebook = false;
		}
	}

	/// <summary>
	/// Posts a wall message for the given event when logged in to facebook.
	/// </summary>
	public void SimpleShare(MaskValue maskValue)
	{
		if( !HasFacebook) {
			Debug.LogError("SimpleShare NO Facebook for " + FbTypeName);
			return;
		}

		if( A.Log)Debug.Log("FB.SimpleShare  for " + FbTypeName + " maskValue=" + maskValue);
		// Stored before the login check, so the value is replaced even when nothing is posted.
		// When shares overlap, the reply handler sees the latest value.
		lastMaskValue = maskValue;
        // When not logged in, nothing is posted and no login is started here.
        if (IsLoggedIn)
        {
            Dictionary<string,string> param = new Dictionary<string,string>();

            // Each boss kill uses its own numbered text, image and caption keys, from 1 to 5,
            // while every case uses the same link-name key. Any other value posts fixed literal
            // text.
            switch (maskValue)
            {
                case MaskValue.FB_SPIDER_BOSS_KILLED:
                    param.Add("message", Localizer.Get("disp.facebooktext1"));
                    param.Add("picture", Localizer.Get("urlname.fbimage1"));
                    param.Add("description", Localizer.Get("urlname.fbcaption1"));
                    param.Add("name", Localizer.Get("disp.fblinkname1"));
                    break;
                case MaskValue.FB_OVERSEER_BOSS_KILLED:
                    param.Add("message", Localizer.Get("disp.facebooktext2"));
                    param.Add("picture", Localizer.Get("urlname.fbimage2"));
                    param.Add("description", Localizer.Get("urlname.fbcaption2"));
                    param.Add("name", Localizer.Get("disp.fblinkname1"));
                    break;
                case MaskValue.FB_HUMANOID_BOSS_KILLED:
                    param.Add("message", Localizer.Get("disp.facebooktext3"));
                    param.Add("picture", Localizer.Get("urlname.fbimage3"));
                    param.Add("description", Localizer.Get("urlname.fbcaption3"));
                    param.Add("name", Localizer.Get("disp.fblinkname1"));
                    break;
                case MaskValue.FB_MK5_SENTRY_BOSS_KILLED:
                    param.Add("message", Localizer.Get("disp.facebooktext4"));
                    param.Add("picture", Localizer.Get("urlname.fbimage4"));
                    param.Add("description", Localizer.Get("urlname.fbcaption4"));
                    param.Add("name", Localizer.Get("disp.fblinkname1"));
                    break;
                case MaskValue.FB_AI_FRAGMENT_BOSS_KILLED:
                    param.Add("message", Localizer.Get("disp.facebooktext5"));
                    param.Add("picture", Localizer.Get("urlname.fbimage5"));
                    param.Add("description", Localizer.Get("urlname.fbcaption5"));
                    param.Add("name", Localizer.Get("disp.fblinkname1"));
                    break;
                default:
                    param.Add("message", "Read Melrotor comic and play game");
                    param.Add("picture", "http://www.game-site.example/sharedimages/sharedimage06.jpg");
                    param.Add("description", "Memories./nMemories of death.");
                    param.Add("name", Localizer.Get("disp.fblinkname1"));
                    break;
            }

            // Added after the switch, so every post carries the same link.
            param.Add("link", "www.facebook.com/examplegame");
	
            // The reply arrives in FbOnSimpleShare, which decides on the reward.
            FB.API("/me/feed", Facebook.HttpMethod.POST, FbOnSimpleShare, param);
        }
	}

    Melrotor.MaskValue lastMaskValue;

	public void FbLogin()
	{
		if( !HasFacebook) {
			Debug.LogError("FB.FbLogin NO Facebook for " + FbTypeName + " : CAN NOT LOGIN");
			return;
		}

		if( !IsLoggedIn) {
			if( A.Log)Debug.Log(string.Format("FB.FbLogin START {0}", Time.time));
			// Requests the email and publish_actions permissions; the result is only logged.
			FB.Login( "email,publish_actions", FbOnLogin);
		}
	}
	
	
	// * * * * * * * * * * * * * * * * * * * * * * 
	// Facebook FB.* responses:
	// * * * * * * * * * * * * * * * * * * * * * * 
	private void FbOnInitComplete() {
		if( A.Log)Debug.Log(string.Format("FB.FbOnInitComplete DONE {0}, logged {1} u {2} a {3}"
		    	, Time.time, !FB.IsLoggedIn ? "NO " : "YES", FB.UserId, string.IsNullOrEmpty(FB.AccessToken) ? "-" : "***"));
		// The only place that enables sharing and login for this wrapper.
		_HasFacebook = true;
	    
	}
	
	
	private void FbOnHideUnity(bool isGameShown) {
		if( A.Log)Debug.Log(string.Format("FB.FbOnHideUnity on hide {0}, isGameShown {1} {2}logged", 
		  Time.time, isGameShown, !FB.IsLoggedIn ? "NOT " : string.Empty));
	}
	
	private void FbOnLogin(FBResult result) {
		if( A.Log)Debug.Log(string.Format("FB.FbOnLogin {0}, logged {1} u {2} a {3}", 
		  Time.time, !FB.IsLoggedIn ? "NO " : "YES", FB.UserId, string.IsNullOrEmpty(FB.AccessToken) ? "-" : "***"));
		if( A.Log)Debug.Log("FbOnLogin FBResult="+result.Text);
	}

	private void FbOnSimpleShare(FBResult response) {
		if( A.Log)Debug.Log("FB.FbOnSimpleShare FBResult="+response.Text);
		// A reply containing this text counts as cancelled; cancelled and failed replies grant
		// no reward.
		if(string.IsNullOrEmpty(response.Error) && !string.IsNullOrEmpty(response.Text) && !response.Text.Contains("\"cancelled\":true")) {
			if( A.Log)Debug.LogWarning(string.Format("FB.Feed on Simple Share {0}, Result:{1}"
			                                            , Time.time
			                                            , response.Text));
			// Records the shared event; the scrap bonus below is given only for mask values in the
			// range of the five boss kills.
			Melrotor.GameData.INSTANCE.SetValue(lastMaskValue);
			// The range check covers every MaskValue whose numeric value lies between these two
			// bounds. Example: FB_OVERSEER_BOSS_KILLED grants 5 mechanical and 5 electrical scrap.
			// Without a proxyComponent, no scrap is given, but the value is still recorded.
			if(lastMaskValue >= MaskValue.FB_SPIDER_BOSS_KILLED && lastMaskValue <= MaskValue.FB_AI_FRAGMENT_BOSS_KILLED &&
			Melrotor.GameData.INSTANCE.proxyComponent != null) {
                Melrotor.GameData.INSTANCE.proxyComponent.SendMessage("AddMechanicalScrap",5);
                Melrotor.GameData.INSTANCE.proxyComponent.SendMessage("AddElectricalScrap",5);
			}
  		}
	}
	
}
