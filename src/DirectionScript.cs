/*
 * Each frame the car's heading is compared with that of the nearest safe point to set the shared
 * wrongDirection flag, and distanceCovered grows by one per frame, not by distance travelled,
 * while the gear is "D" and the car faces forward. Lap2Script reads both statics to accept a lap
 * and then zeroes distanceCovered. Pressing R or the on-screen button moves the car to the nearest
 * safe point.
 */
using UnityEngine;

public class DirectionScript : MonoBehaviour {

	public static bool wrongDirection;
	public Texture aTexture;
	public Texture resetTexture;

	public static int distanceCovered;

	public int lapCount = 1;
	public GUISkin newSkin;
	public Transform[] safePoints;
	private int resetTime;

	/// <summary>
	/// resetNow gates both reset paths; once it is cleared, Update counts 150 frames before setting
	/// it again, so the cooldown depends on frame rate (about 2.5 s at 60 fps).
	/// </summary>
	private bool resetNow = true;
	private int resetCounter = 0;

	public void Update(){
		if(Input.GetKeyDown(KeyCode.R) && resetNow)
		{
			resetNow = false; 
			ResetCar();
		}
		if(!resetNow)
		{
			resetCounter ++;
			if(resetCounter == 150)
			{
				resetNow = true;
				resetCounter = 0;
			}
		}
		if(resetTime == Time.time)
			resetNow = true;
		if((gameObject.GetComponent(typeof(CarControl)) as CarControl).getGear() == "D" && !wrongDirection)
		{
			distanceCovered++;
			print("Distance Covered: "+ distanceCovered);
		}
		else
			print("Distance Not covered..." + (gameObject.GetComponent(typeof(CarControl)) as CarControl).getGear());
		Transform safePos = null;
		// Every safe point is considered, so the nearest one is always found however far the car is.
		float diff = float.MaxValue;
		Vector3 carPos = transform.position;
		foreach(Transform ti in safePoints){
			float curDiff = Vector3.Distance(carPos, ti.position);
			if(curDiff < diff){
				diff = curDiff;
				safePos = ti;
			}
		}
		// Vector3.Angle gives 0 to 180 degrees, so a car turned 120 degrees from the safe point's
		// heading is flagged and one turned 80 degrees is not.
		int angleOfWrongDirection = (int)Vector3.Angle(safePos.transform.forward, transform.forward);
		if(angleOfWrongDirection >= 90)
			wrongDirection = true;
		else
			wrongDirection = false;
	}
	
	public void ResetCar(){
		Transform safePos = null;
		// As in Update, the nearest safe point is found however far the car is.
		float diff=float.MaxValue;
		Vector3 carPos = transform.position;
		foreach(Transform ti in safePoints){
			float curDiff = Vector3.Distance(carPos, ti.position);
			if(curDiff < diff){
				diff = curDiff;
				safePos = ti;
			}
		}
		// The car takes the safe point's pose, and its velocity is zeroed so it does not keep
		// moving with its old motion.
		transform.position = safePos.position;
		transform.rotation = safePos.rotation;
		transform.Translate(0,0,0);
		rigidbody.velocity = Vector3.zero;
	}

	public void OnGUI(){
		if(newSkin != null)
			GUI.skin = newSkin;

		if(wrongDirection)
			GUI.DrawTexture(new Rect(Screen.width/2, Screen.height/2, 60, 60), aTexture);

		// Restart Driver
		if (!GameOverlay.gamePaused && GUI.Button(new Rect(Screen.width-resetTexture.width-20, Screen.height-resetTexture.height/1.8f - 50, resetTexture.width/1.8f, resetTexture.height/1.8f),resetTexture, string.Empty) && resetNow) 
		{
			resetNow = false;
			ResetCar();
		}
		
	}
}
