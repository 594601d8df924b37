/*
 * Builds share links for Twitter and Facebook and opens the platform leaderboard. The constructor
 * picks the store URL, the leaderboard ID and the caption suffix from the running platform. On
 * Android it also activates the Google Play Games platform, which showLeaderBoard later casts
 * Social.Active to. An instance must therefore be constructed before any leaderboard call on
 * Android.
 */
using UnityEngine;
using GooglePlayGames;

public class SocialStuff {

	/*STRINGS*/
	string twitterLink = "http://twitter.com/intent/tweet";
	string lang = "en";
	string facebookAppID = "YOUR_FACEBOOK_APP_ID";
	string fbLink = "http://www.facebook.com/dialog/feed";
	string fbRedirectUri = "http://www.facebook.com";
	string pictureLink = "https://images.example/fatal_staircase.png";

	//strings which can be changed
	string fbCaption = "Find this game on ";
	string fbHeader = "Fatal Staircase game";
	public string appUrl = "https://game.example/fatalstaircase";
	string googlePlayUrl = "https://store.example/android/fatalstaircase";
	string itunesUrl = "https://store.example/ios/fatalstaircase";

	public string shareText = "My high score in the Fatal Staircase game is ";

	/// <summary>
	/// Stays empty except on Android and iOS, and on other platforms showLeaderBoard only logs.
	/// </summary>
	public string leaderboardID = string.Empty;

	public string iosLeaderboardID = "101";
	public string androidLeaderboardID = "YOUR_ANDROID_LEADERBOARD_ID";

	//constructor
	public SocialStuff()
	{
		//set text and url depending on the OS
		if(Application.platform == RuntimePlatform.Android){
			fbCaption += "Google Play";
			appUrl = googlePlayUrl;
			leaderboardID = androidLeaderboardID;
			PlayGamesPlatform.Activate();
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer){
			fbCaption += "iTunes";
			appUrl = itunesUrl;
			leaderboardID = iosLeaderboardID;
		}
		else{
			// Other platforms, such as the editor, keep the generic appUrl and name both stores in
			// the caption.
			fbCaption += "iTunes and Google Play";
		}
	}

	/*TWITTER SHARE*/
	public void twitterShare(string score){
		// The score is appended after the escaped share text without escaping, so it ends up
		// inside the text parameter. For example, score "42" gives text=<escaped text>42.
		Application.OpenURL(twitterLink+
		                    "?text="+WWW.EscapeURL(shareText)+score+
		                    "&url="+WWW.EscapeURL(appUrl)+
		                    "&lang="+WWW.EscapeURL(lang));
	}

	/*FACEBOOK SHARE*/
	public void fbShare(string score){
		// The score likewise trails shareText inside the description parameter, and link is the
		// store URL chosen in the constructor.
		Application.OpenURL(fbLink+
		                    "?app_id="+facebookAppID+
		                    "&link="+WWW.EscapeURL(appUrl)+
		                    "&picture="+WWW.EscapeURL(pictureLink)+    
		                    "&name="+WWW.EscapeURL(fbHeader)+
		                    "&caption="+WWW.EscapeURL(fbCaption)+ 
		                    "&description="+WWW.EscapeURL(shareText)+score+    
		                    "&redirect_uri="+WWW.EscapeURL(fbRedirectUri));
	}

	/*LEADERBOARDS AND ACHIEVEMENTS*/
	public void showLeaderBoard(){
		// The Android cast depends on Activate having replaced Social.Active in the constructor.
		// iOS shows Game Center with the all-time scope.
		if(Application.platform == RuntimePlatform.Android){
			((PlayGamesPlatform) Social.Active).ShowLeaderboardUI(leaderboardID);
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer){
			UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowLeaderboardUI(leaderboardID, UnityEngine.SocialPlatforms.TimeScope.AllTime);      
		}
		else{
			Debug.Log("Editor mode");
		}
	}
}
