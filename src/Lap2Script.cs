/*
 * Ranks the player against three opponents and counts the player's laps. Update copies waypoint
 * indexes and lap counts from the static fields of PlayerPosition and the three enemy scripts.
 * determinePosition then turns them into places 1 to 4, and the player's place is published in
 * playerRanking for GameOverScript. The object acts as a trigger: the player's body entering it
 * can count a lap, and an opponent's body leaving it raises that opponent's lap count. OnGUI draws
 * the logo bar and the position and lap panels.
 */
using UnityEngine;

public class Lap2Script : MonoBehaviour {

	public static bool lapCleared;
	public int lap = 1, lapCount;
	
	private int playerWaypointCount, opp1WaypointCount, opp2WaypointCount, opp3WaypointCount;
	private int playerLapCount = 1, opp1LapCount = 1, opp2LapCount = 1, opp3LapCount = 1;
	/// <summary>
	/// factor ranks laps above waypoints, so any waypoint index below 1000 cannot outweigh an extra
	/// lap. For example, lap 2 at waypoint 3 scores 2003, ahead of lap 1 at waypoint 60 with 1060.
	/// </summary>
	private int factor = 1000;

	public GUISkin newGUISkin;

	public int playerPosition = 4, opp1Position = 1, opp2Position = 2, opp3Position = 3;
	
	public static int playerRanking;

	private int playerFactor, opp1Factor, opp2Factor, opp3Factor;

	public void Start(){
		// A copy of the lap1 GUITexture is created once when the race starts.
		Instantiate(lap1);

	}
	
	public Texture logo;
	public Texture positionTex, positionTex2;
	public GUITexture lap1;
	public void Update () {
		//tag player player Position
		playerWaypointCount = PlayerPosition.waypointCount;
		
		//tag Opp1 Position
		opp1WaypointCount = Enemy1PositionScript.waypointCount;
		//tag Opp2 Position
		opp2WaypointCount = Enemy2PositionScript.waypointCount;
		//tag Opp3 Position
		opp3WaypointCount = Enemy3PositionScript.waypointCount;
		
		playerLapCount = PlayerPosition.lapCount;
		opp1LapCount = Enemy1PositionScript.lapCount;
		opp2LapCount = Enemy2PositionScript.lapCount;
		opp3LapCount = Enemy3PositionScript.lapCount;
		
		// determinePosition runs after the copies above, so it ranks this frame's values.
		determinePosition();
		playerRanking = playerPosition;
	}
	
	/// <summary>
	/// Each car's score is its waypoint index plus its lap count times factor. Each of the four
	/// blocks below handles one car scoring at least as much as all the others, and ranks the
	/// remaining three the same way. Because ties use &gt;=, several blocks can match, and a later
	/// block overwrites an earlier one. The player's block comes last, so ties go to the player. At
	/// the start, with every score at 1000, all four blocks run and end with player 1, opp1 2, opp2
	/// 3 and opp3 4.
	/// </summary>
	public void determinePosition()
	{
		playerFactor = playerWaypointCount + (playerLapCount * factor);
		opp1Factor = opp1WaypointCount + (opp1LapCount * factor);
		opp2Factor = opp2WaypointCount + (opp2LapCount * factor);
		opp3Factor = opp3WaypointCount + (opp3LapCount * factor);
		
		if(opp1Factor >= playerFactor && opp1Factor >= opp2Factor && opp1Factor >= opp3Factor)
		{
			opp1Position = 1;
			if(playerFactor >= opp2Factor && playerFactor >= opp3Factor )
			{
				playerPosition = 2;
				if(opp2Factor >= opp3Factor)
				{
					
					opp2Position = 3;
					opp3Position = 4;
				} 
				else
				{
					opp2Position = 4;
					opp3Position = 3;
				}
			}
			else if(opp2Factor >= playerFactor && opp2Factor >= opp3Factor)
			{
				opp2Position = 2;
				if(playerFactor >= opp3Factor)
				{
					playerPosition = 3;
					opp3Position = 4;
				}
				else
				{
					playerPosition = 4;
					opp3Position = 3;
				}
			}
			else if(opp3Factor >= playerFactor && opp3Factor >= opp2Factor)
			{
				opp3Position = 2;
				if(playerFactor >= opp2Factor)
				{
					playerPosition = 3;
					opp2Position = 4;
				}
				else
				{
					playerPosition = 4;
					opp2Position = 3;
				}	
			}
		}
		if(opp2Factor >= playerFactor && opp2Factor >= opp1Factor && opp2Factor >= opp3Factor)
		{
			opp2Position = 1;
			if(playerFactor >= opp1Factor && playerFactor >= opp3Factor )
			{
				playerPosition = 2;
				if(opp1Factor >= opp3Factor)
				{
					
					opp1Position = 3;
					opp3Position = 4;
				} 
				else
				{
					opp1Position = 4;
					opp3Position = 3;
				}
			}
			else if(opp1Factor >= playerFactor && opp1Factor >= opp3Factor)
			{
				opp1Position = 2;
				if(playerFactor >= opp3Factor)
				{
					playerPosition = 3;
					opp3Position = 4;
				}
				else
				{
					playerPosition = 4;
					opp3Position = 3;
				}
			}
			else if(opp3Factor >= playerFactor && opp3Factor >= opp1Factor)
			{
				opp3Position = 2;
				if(playerFactor >= opp1Factor)
				{
					playerPosition = 3;
					opp1Position = 4;
				}
				else
				{
					playerPosition = 4;
					opp1Position = 3;
				}	
			}
		}
		if(opp3Factor >= playerFactor && opp3Factor >= opp1Factor && opp3Factor >= opp2Factor)
		{
			opp3Position = 1;
			if(playerFactor >= opp1Factor && playerFactor >= opp2Factor )
			{
				playerPosition = 2;
				if(opp1Factor >= opp2Factor)
				{
					
					opp1Position = 3;
					opp2Position = 4;
				} 
				else
				{
					opp1Position = 4;
					opp2Position = 3;
				}
			}
			else if(opp1Factor >= playerFactor && opp1Factor >= opp2Factor)
			{
				opp1Position = 2;
				if(playerFactor >= opp2Factor)
				{
					playerPosition = 3;
					opp2Position = 4;
				}
				else
				{
					playerPosition = 4;
					opp2Position = 3;
				}
			}
			else if(opp2Factor >= playerFactor && opp2Factor >= opp1Factor)
			{
				opp2Position = 2;
				if(playerFactor >= opp1Factor)
				{
					playerPosition = 3;
					opp1Position = 4;
				}
				else
				{
					playerPosition = 4;
					opp1Position = 3;
				}	
			}
		}
		if(playerFactor >= opp1Factor && playerFactor >= opp2Factor && playerFactor >= opp3Factor)
		{
			playerPosition = 1;
			if(opp1Factor >= opp2Factor && opp1Factor >= opp3Factor )
			{
				opp1Position = 2;
				if(opp2Factor >= opp3Factor)
				{
					opp2Position = 3;
					opp3Position = 4;
				} 
				else
				{
					opp2Position = 4;
					opp3Position = 3;
				}
			}
			else if(opp2Factor >= opp1Factor && opp2Factor >= opp3Factor)
			{
				opp2Position = 2;
				if(opp1Factor >= opp3Factor)
				{
					opp1Position = 3;
					opp3Position = 4;
				}
				else
				{
					opp1Position = 4;
					opp3Position = 3;
				}
			}
			else if(opp3Factor >= opp1Factor && opp3Factor >= opp2Factor)
			{
				opp3Position = 2;
				if(opp1Factor >= opp2Factor)
				{
					opp1Position = 3;
					opp2Position = 4;
				}
				else
				{
					opp1Position = 4;
					opp2Position = 3;
				}	
			}
		}
		
	}
	
	public void OnTriggerEnter(Collider other){
		// A lap counts only for the object named P_Main_Body, only while DirectionScript reports
		// the car facing forward, and only with distanceCovered above 1000. Since distanceCovered
		// is reset below, crossing the trigger again right after a lap adds nothing.
		if(other.name == "P_Main_Body" && !DirectionScript.wrongDirection && DirectionScript.distanceCovered > 1000)
			{
			// The count is raised before lapCountIncrement is set, so HUDScript reads the new lap
			// number when it handles the flag.
			PlayerPosition.lapCount ++;
			PreLapScript.preLapCleared = false;
			HUDScript.lapCountIncrement = true;
			DirectionScript.distanceCovered = 0;
			// Laps start at 1, so a count of 4 means three laps are done, matching the " / 3" lap
			// label.
			if(PlayerPosition.lapCount == 4)
			{
				Application.LoadLevel("GameOver");
			}
		}
		
	}
	
	public void OnTriggerExit(Collider other)
	{
		// Opponents are matched by body name and counted when they leave the trigger; their enemy
		// scripts also raise the same static lapCount when they reach their last waypoint.
		if(other.name == "E1_Main_Body")
			Enemy1PositionScript.lapCount++;
		if(other.name == "E2_Main_Body")
			Enemy2PositionScript.lapCount++;
		if(other.name == "E3_Main_Body")
			Enemy3PositionScript.lapCount++;
	}
	
	public void OnGUI(){
		if(newGUISkin != null)
			GUI.skin = newGUISkin;
		// Box for Logo & Banner
		GUI.Box(new Rect(-5,0, Screen.width + 20, 50), string.Empty);
		GUI.DrawTexture(new Rect(10, 0, logo.width - 20, logo.height - 10), logo);
		// Position
		string posString = playerPosition + " / 4";

		GUI.color = Color.white;
		GUI.DrawTexture(new Rect(Screen.width - positionTex.width,  65, positionTex.width, positionTex.height), positionTex);
		GUI.Label(new Rect(Screen.width - positionTex.width + 40, 67, 200, 100), "Position");
		GUI.DrawTexture(new Rect(Screen.width - positionTex2.width,  65+positionTex2.height, positionTex2.width, positionTex2.height), positionTex2);
		GUI.Label(new Rect(Screen.width - positionTex2.width + 40, 67+positionTex2.height, 200, 100), posString);
		
		GUI.DrawTexture(new Rect(Screen.width - positionTex.width,  65+positionTex.height*2 +5, positionTex.width, positionTex.height), positionTex);
		GUI.Label(new Rect(Screen.width - positionTex.width + 40, 67 +positionTex.height*2 + 5, 200, 100), "Lap");
		GUI.DrawTexture(new Rect(Screen.width - positionTex2.width,  65+positionTex2.height*3 + 5, positionTex2.width, positionTex2.height), positionTex2);
		GUI.Label(new Rect(Screen.width - positionTex2.width + 40, 67+positionTex2.height*3 + 5, 200, 100), (PlayerPosition.lapCount) + " / 3");	
		
		GUI.DrawTexture(new Rect(Screen.width - positionTex.width, 65+positionTex.height*4 + 10, positionTex.width, positionTex.height), positionTex);
		GUI.Label(new Rect(Screen.width - positionTex.width + 40, 73+positionTex.height*4 + 5, 200, 100), "Gear");
		GUI.DrawTexture(new Rect(Screen.width - positionTex2.width,  65+positionTex2.height*5 + 10, positionTex2.width, positionTex2.height), positionTex2);
	}
}
