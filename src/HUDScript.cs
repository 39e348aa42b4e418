/*
 * Runs the lap timer and draws the time panels on the left. elapsedTime counts from startTime,
 * which restarts whenever Lap2Script sets lapCountIncrement after raising PlayerPosition.lapCount.
 * The finished lap's time then updates bestLapTime, and the static timeTaken is what
 * GameOverScript shows at the end.
 */
using UnityEngine;

public class HUDScript : MonoBehaviour {
	
	static public float timeTaken;

	public GUISkin newSkin;
	public int lapCount = 1;
	public float startTime;
	public float elapsedTime;
	public float previousLapTime;
	public float bestLapTime;

	static public bool lapCountIncrement;

	public Texture posTex, posTex2;

	public void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	public void Update () {
		elapsedTime = Time.time - startTime;
		lapCount = PlayerPosition.lapCount;
		
		if(lapCountIncrement)
		{
			previousLapTime = elapsedTime;
			startTime = Time.time;
			// lapCount is 2 right after the first lap, while bestLapTime still holds its starting
			// value, so the first lap's time is taken; for example, 62.5 s sets both bestLapTime
			// and timeTaken. Later laps replace bestLapTime only when they are faster.
			if(lapCount == 2)
			{
				if(previousLapTime > bestLapTime)
				{
					bestLapTime = previousLapTime;
					timeTaken = previousLapTime;
				}
			}
			else
			{
			if(previousLapTime < bestLapTime)
				bestLapTime = previousLapTime;
			}
			// Clearing the flag means each lap crossing updates the times only once.
			lapCountIncrement = false;
		}
	}
	
	public void OnGUI(){
		
		//elapsedTime
		int hundredths = (int)(Mathf.Floor(elapsedTime * 100  ) % 100) ;

		int  seconds = (int)Mathf.Floor(elapsedTime);
		int min = seconds/60;
		seconds = seconds%60;
		if(newSkin != null)
			GUI.skin = newSkin;
		GUI.color = Color.white;
		
		// elapsedTime
		GUI.DrawTexture(new Rect(0, 65, posTex.width,  posTex.height), posTex); 
		GUI.Label(new Rect(10, 68, 200, 50), "Time ");
		GUI.DrawTexture(new Rect(0, 65+posTex.height, posTex2.width,  posTex2.height), posTex2);
		GUI.Label(new Rect(15, 65+posTex.height, 200, 50), min+":"+seconds+":"+hundredths);
		
		// Best Lap Time
		int bestHundredths = (int)(Mathf.Floor(bestLapTime * 100  ) % 100) ;

		int  bestSeconds = (int)Mathf.Floor(bestLapTime);
		int bestMin = bestSeconds/60;
		bestSeconds = bestSeconds%60;
		GUI.DrawTexture(new Rect(0, 65+posTex.height * 2 + 5, posTex.width,  posTex.height), posTex);
		GUI.Label(new Rect(10, 68+posTex.height * 2 + 5, 200, 50), "Best Time ");
		GUI.DrawTexture(new Rect(0, 65+posTex.height * 3 + 5, posTex2.width,  posTex2.height), posTex2);
		GUI.Label(new Rect(15, 65+posTex.height * 3 + 5, 200, 50), bestMin+":"+bestSeconds+":"+bestHundredths);
		
		
		GUI.DrawTexture(new Rect(0, 65+posTex.height * 4 + 10, posTex.width,  posTex.height), posTex);
		GUI.Label(new Rect(10, 68+posTex.height * 4 + 10, 200, 50), "Speed ");
		GUI.DrawTexture(new Rect(0, 65+posTex.height * 5 + 10, posTex2.width,  posTex2.height), posTex2);

		
	}
}
