/*
 * Shows the end-of-race screen. Start copies the final ranking and HUDScript.timeTaken from static
 * fields, which keep their values across the scene load. Update requests one full-screen ad on
 * Android, and OnGUI draws the time, a Play Again button and two link buttons. Once Play Again is
 * clicked, isLoading swaps the whole screen for the loading image while the main menu scene loads.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {
	
	private int playerPosition;

	public Texture backTexture, loadingScreen, pocketChangeTexture, hyzapTexture, facebookTexture;

	public GUISkin newSkin, otherSkin;

	private float playerTime;

	private bool isLoading, showAds;

	public void Start(){
		playerPosition = Lap2Script.playerRanking;
		playerTime = HUDScript.timeTaken;
		isLoading = false;
		showAds = false;
	}

	public void Update(){
		// showAds limits the ad request to the first frame.
		if(!showAds){
			if(Application.platform == RuntimePlatform.Android)
				AdunionUnityIns.Instance.ShowFullScreenAdCs("gamedefault");
			showAds = true;
		}
	}

	public void OnGUI(){
		if(newSkin != null)
			GUI.skin = newSkin;

		if(!isLoading){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), backTexture);

			//calculation for Time
			int hundredths = (int)(Mathf.Floor(playerTime * 100  ) % 100) ;
			int  seconds = (int)Mathf.Floor(playerTime);
			int min = seconds/60;
			seconds = seconds%60;
			
			GUI.Label(new Rect(Screen.width/2 - 100, Screen.height/3 + 135, 200, 50), "Time:");
			GUI.Label(new Rect(Screen.width/2 - 40, Screen.height/3 + 135, 200, 50),  min+":"+seconds+":"+hundredths);

			GUI.Label(new Rect(Screen.width/2 - 150, Screen.height/3 + 110, 375, 40), "You have completed the Race!");
			if(GUI.Button(new Rect (Screen.width/2 - 135, Screen.height/1.8f + 85, 200, 30), "Play Again")){
				isLoading = true;
				Application.LoadLevel("MainMenu");
			}

			// Everything drawn after this uses otherSkin, while the items above used newSkin.
			if(otherSkin != null)
				GUI.skin = otherSkin;
			
			GUI.Label(new Rect(Screen.width/2 - 150, Screen.height/3 + 60, 375, 40), "Congratulations!!!");
			
			if(GUI.Button(new Rect(Screen.width/2 + 25, 
			Screen.height - facebookTexture.height -17, 
			pocketChangeTexture.width / 1.2f, 
			pocketChangeTexture.height),pocketChangeTexture, string.Empty))
			{
				Application.OpenURL("http://play.google.com/store/apps/details?id=com.sollevan.driftcarrace");
			}
			if(GUI.Button(new Rect(
			Screen.width/2 + 45 + facebookTexture.width * 5 - 13, 
			Screen.height - facebookTexture.height - 15, 
			hyzapTexture.width / 1.5f, 
			hyzapTexture.height / 1.5f),hyzapTexture, string.Empty))
			{
				Application.OpenURL("http://list.mobappbox.com/android?language=en&tag=mobappbox");
			}

		} else {
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), loadingScreen);
		}
		
		
	}
}
