/*
 * Draws a pause button at the bottom right, with its texture scaled down by 1.8, whenever
 * GameOverlay.gamePaused is false. A click requests a full-screen ad on Android and sets the
 * static pausePressed.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour {

	public static bool pausePressed;

	public Texture pauseTex;
	public GUISkin newSkin;
	
	public void OnGUI(){

		if(newSkin != null)
			GUI.skin = newSkin;

		GUI.color = Color.white;
		// If Pause Button is clicked
		if(!GameOverlay.gamePaused && GUI.Button(new Rect(Screen.width - pauseTex.width / 1.8f,Screen.height - pauseTex.height / 1.8f - 50,pauseTex.width / 1.8f, pauseTex.height / 1.8f),pauseTex, string.Empty))
		{
			if(Application.platform == RuntimePlatform.Android)
				AdunionUnityIns.Instance.ShowFullScreenAdCs("gamepause");
			pausePressed = true;
		}
	}
}
