/*
 * Draws a legacy immediate-mode GUI main menu on every OnGUI call and picks the main, settings,
 * credits or help page from currentPage, which menu buttons set and the back button resets to
 * Main. Start resets the menu state. The first Update shows ads once on Android. Pressing Exit
 * sets a flag that Update turns into Application.Quit on its second frame. Pressing Play sets
 * isLoading, which swaps the menu for a loading texture while the CarSelect scene loads. When the
 * graph flag is on, OnPostRender draws fpsArray as GL lines and scrolls it by one sample per
 * rendered frame.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

public static float volume;
public GUISkin skin;
public GUISkin otherSkin;
public GUISkin creditSkin;
public Texture mPlay;
public Texture mSettings;
public Texture mCredits;
public Texture mShop;
public Texture mHelp;
public Texture mExit;
public Texture mBack;
public Texture mCreditsPage;
public Texture mHelpPage;
private float glDepth = -0.5f;
private float startTime = 0.1f;
public Material mat;
private int tris;
private int verts;
private float savedTimeScale = 1;
private bool showfps = false;
private bool showtris = false;
private bool showverts = false;
private bool showfpsgraph = false;
public Color lowFpsColor = Color.red;
public Color highFpsColor = Color.green;
public int lowFPS = 30;
public int highFPS = 50;
public GameObject start;
public string url = string.Empty;
public Color statColor = Color.yellow;
public string[] credits = new string[]
{
   "A Sollevan Production",
   "Programming by ..................",
   "Design by ........................",
   "Copyright (c) 2012-2013 Example Studio"
};
public string[] controlTex = new string[]
{
	"UP Arrow: For Throttle.",
	"DOWN Arrow: For decelerate.",
	"LEFT Arrow: For left turn.",
	"RIGHT Arrow: For right turn.",
	"SPACE : For Handbrake."
};
public Texture[] creditIcons;
public Texture backgroundTexture;
public Texture pocketChangeTexture;
public Texture goProTexture;
private Page currentPage;
private int[] fpsArray;
private float fps;
public Texture loadingScreen;
private bool isLoading;
private bool showAd;
private bool showAdBanner;

private int adCounter;

private int quitCount;
private bool quitPressed;

public Texture facebookTexture;
public Texture twitterTexture;
public Texture hyzapTexture;
public Texture helpTexture;

public void Awake()
{
	if ( Application.platform == RuntimePlatform.Android )
	AdunionUnityIns.Instance.InitAdunionInsCs();
}


public void Start()
{
	// One sample per horizontal pixel, so in the pixel matrix that OnPostRender loads, a point's x
	// coordinate equals its array index.
	fpsArray = new int[Screen.width];
	Time.timeScale = 1;
	currentPage = Page.Main;
	isLoading = false;
	showAd = false;
	adCounter = 0;
	showAdBanner = false;
	quitCount = 0;
	quitPressed = false;
}

public void Update()
{
	// showAd is a once-only latch that is set on every platform, so the Android ad calls run on
	// the first Update only.
	if(!showAd)
	{
	
		if(Application.platform == RuntimePlatform.Android)
		{
			
			AdunionUnityIns.Instance.ShowFullScreenAdCs("gamestart");
			AdunionUnityIns.Instance.ShowBannerAdCs(2);
			
			
		}
		
		
		showAd = true;
		
	}
	
	
	
	// quitCount grows by one per frame after Exit is pressed: the first Update raises it to 1 and
	// the second to 2, which quits, so one extra frame runs before Application.Quit.
	if(quitPressed == true)
	{
		quitCount++;
		if(quitCount >= 2)
		    Application.Quit();
		
	}
}

private int toolbarInt = 0;
private string[] toolbarStrings = new string[] {"Audio", "Graphics", "System"};

public void OnPostRender()
{
	if (showfpsgraph && mat != null)
	{
		GL.PushMatrix();
		GL.LoadPixelMatrix();
		for (int i = 0; i< mat.passCount; ++i)
      {
			mat.SetPass(i);
			// GL.LINES joins vertices in pairs, so points 0–1, 2–3 and so on each form a segment
			// whose height in pixels is the stored frame rate.
			GL.Begin(GL.LINES);
			for (int j = 0; j<fpsArray.Length; j++)
			     GL.Vertex3(j, fpsArray[j], glDepth);
			GL.End();
      }
		GL.PopMatrix();
		// Scrolling after drawing means each rendered frame moves the graph by one sample.
		ScrollFPS();
	}
}

/// <summary>
/// Shifts every sample one slot left and puts the current fps in the last slot, e.g. [3,5,7] with
/// fps 9 becomes [5,7,9]. At fps 1000 or more the last slot keeps its old value, so [3,5,7] becomes
/// [5,7,7].
/// </summary>
public void ScrollFPS()
{
	for (int i = 1; i<fpsArray.Length; ++i)
		fpsArray[i-1] = fpsArray[i];
	if (fps < 1000)
		fpsArray[fpsArray.Length-1] = (int)fps;
}

/// <summary>
/// True only on the Mac or Windows web player; every other platform gives false.
/// </summary>
public static bool IsBrowser()
{
	bool isBrowser = Application.platform == RuntimePlatform.OSXWebPlayer;
   	if(!isBrowser)
   	{
   		isBrowser = Application.platform == RuntimePlatform.WindowsWebPlayer;
   	}
   	return isBrowser; 
}

public void ShowLegal()
{
	if (!IsLegal())
	GUI.Label(new Rect(Screen.width-100,Screen.height-20,90,20),"sollevan.com");
}
/// <summary>
/// Outside a web player this always returns true; inside one, the page URL must start with one of
/// two fixed prefixes. ShowLegal draws its corner label only when this is false.
/// </summary>
public bool IsLegal()
{
	bool isLegal = !IsBrowser();
	if(!isLegal)
	{
		isLegal = Application.absoluteURL.StartsWith("http://www.daldabex.com/");
	}
	if(!isLegal)
	{
		isLegal = Application.absoluteURL.StartsWith("http://daldabex.com/");
	}
	return isLegal;
}

public void OnGUI()
{
    GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),backgroundTexture);
	// Setting the skin here undoes any page-specific skin that the credits, help or settings code
	// left set on the previous call.
	if (skin != null)
		GUI.skin = skin;
	
	if(!isLoading)
	{
	   ShowLegal();
	   GUI.color = statColor;
	
	switch(currentPage)
	{
		case Page.Main:
			StartGame();			
			break;
		case Page.Options:
			ShowSettings();
			break;
		case Page.Credits:
			ShowCredits();
			break;
		
case Page.HelpPage:
			ShowHelp();
			break;
		}
	
	}
	else
	{
		// While a scene loads, only the loading texture is drawn, so no menu button can be pressed
		// again.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),loadingScreen);
	}
}



public void StartGame()
{
	GUI.DrawTexture(new Rect(15,Screen.height-goProTexture.height+5,goProTexture.width/1.2f,goProTexture.height/1.2f),goProTexture);
	if(GUI.Button(new Rect(Screen.width/2+25,Screen.height-facebookTexture.height-17,pocketChangeTexture.width/1.2f,pocketChangeTexture.height), pocketChangeTexture, ""))
	Application.OpenURL("http://play.google.com/store/apps/details?id=com.sollevan.driftcarrace");
	
	
	
	// Vertical positions are fractions of the screen height, e.g. at 480 pixels the Play and
	// Settings row sits at 480/1.5 - 110 = 210.
	if(GUI.Button(new Rect(90,Screen.height/1.5f - 110,mPlay.width/1.4f,mPlay.height), mPlay, ""))
	{
	    isLoading = true;
        Application.LoadLevel("CarSelect");
	}
	
	if(GUI.Button(new Rect(Screen.width/2 + 5,Screen.height/1.5f - 110,mSettings.width/1.4f,mSettings.height), mSettings, ""))
		currentPage = Page.Options;
	if(GUI.Button(new Rect(Screen.width/2 - helpTexture.width/2,Screen.height/1.5f + 20 - 65,helpTexture.width/1.4f,helpTexture.height), helpTexture, ""))
	   currentPage = Page.HelpPage; 
	
	
	if(GUI.Button(new Rect(15,Screen.height/1.5f + 20 + 10,mCredits.width/1.4f,mCredits.height), mCredits, ""))
	   currentPage = Page.Credits;
	// Exit does not quit here; it sets quitPressed for Update and, on Android, requests the exit
	// ad.
	if(GUI.Button(new Rect(Screen.width/2 - 65,Screen.height/1.5f + 20 + 10,mExit.width/1.4f,mExit.height), mExit, ""))
	{
	    quitPressed = true;
		if(Application.platform == RuntimePlatform.Android)
		AdunionUnityIns.Instance.ShowFullScreenAdCs("gameexit");
	}
	
	
	
	//Facebook
	if(GUI.Button(new Rect(Screen.width/2 - facebookTexture.width,Screen.height-facebookTexture.height,facebookTexture.width,facebookTexture.height),facebookTexture,""))
	Application.OpenURL("http://www.facebook.com/sollevan");
	
	//Twitter
	if(GUI.Button(new Rect(Screen.width-twitterTexture.width-10,Screen.height-twitterTexture.height,twitterTexture.width/1.1f,twitterTexture.height/1.1f),twitterTexture,""))
	Application.OpenURL("http://www.twitter.com/sollevan");
	
	//Hyzap
	if(GUI.Button(new Rect(Screen.width/2+45 + facebookTexture.width*5 - 13,Screen.height-facebookTexture.height-15,hyzapTexture.width/1.5f,hyzapTexture.height/1.5f),hyzapTexture,""))
	Application.OpenURL("http://list.mobappbox.com/android?language=en&tag=mobappbox");
}

public void ShowSettings()
{
	if (otherSkin != null)
		GUI.skin = otherSkin;
	BeginPage (400, 400);
	// toolbarInt persists between OnGUI calls, so the last chosen tab (0 Audio, 1 Graphics, 2
	// System) stays selected.
	toolbarInt = GUILayout.Toolbar (toolbarInt, toolbarStrings);
	switch(toolbarInt)
	{
		case 0:
			VolumeControl();
			break;
		case 1:
			Qualities();
			QualityControl();
			break;
		case 2:
			ShowDevice();
			break;
	}
	// Restoring the main skin before EndPage makes the back button use it.
	GUI.skin = skin;
	EndPage();
}

public void ShowCredits()
{
	// With height Screen.height + 375, BeginPage gives y = -375/5 + 75 = 0 and x = 0, so the area
	// starts at the top-left corner.
	BeginPage (Screen.width, Screen.height + 375);
	if (creditSkin != null)
		GUI.skin = creditSkin;
	GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),mCreditsPage);
	EndPage();
}

public void ShowHelp()
{
	BeginPage (Screen.width, Screen.height + 375);
	if (creditSkin != null)
		GUI.skin = creditSkin;
	GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),mHelpPage);
	EndPage();
}

public void BeginPage (float width, float height)
{
	// Centres the area horizontally and places it a fifth of the leftover height plus 75 pixels
	// down, e.g. on 800x480 a 400x400 page starts at (200, 91).
	GUILayout.BeginArea (new Rect ((Screen.width - width) / 2, (Screen.height - height) / 5 + 75, width, height));
}

public void EndPage ()
{
	// The back button is drawn after the area closes, so its rectangle is in screen coordinates
	// rather than relative to the page.
	GUILayout.EndArea ();
	if (currentPage != Page.Main)
		ShowBackButton();
}

public void ShowBackButton()
{
    if(GUI.Button(new Rect(Screen.width - mBack.width - 50,Screen.height - mBack.height - 60 ,mBack.width,mBack.height), mBack, ""))
	   currentPage = Page.Main;
}

public void ExitGame()
{	
		AdunionUnityIns.Instance.ShowFullScreenAdCs("gameexit");
	Application.Quit();
}

public void VolumeControl()
{
    if (skin != null)
		GUI.skin = skin;
	GUILayout.Label ("Volume");
	// The slider reads and writes the global listener volume directly within 0..1, so a change
	// applies at once to all audio.
	AudioListener.volume = GUILayout.HorizontalSlider (AudioListener.volume, 0, 1);
}
public void ShowDevice()
{
	GUILayout.Label ("Unity player version " + Application.unityVersion);
	GUILayout.Label ("Graphics: " + 
		SystemInfo.graphicsDeviceName + " " + 
		SystemInfo.graphicsMemorySize + "MB\n" + 
		SystemInfo.graphicsDeviceVersion + "\n" + 
		SystemInfo.graphicsDeviceVendor
	);
	GUILayout.Label ("Shadows: " + SystemInfo.supportsShadows);
	GUILayout.Label ("Image Effects:" + SystemInfo.supportsImageEffects);
	GUILayout.Label ("Render Textures: "+SystemInfo.supportsRenderTextures);
}

public void Qualities()
{
	// Shows the name of the active quality level, looked up by its index.
	GUILayout.Label (QualitySettings.names[QualitySettings.GetQualityLevel()]);
}

public void QualityControl()
{
	if (otherSkin != null)
		GUI.skin = otherSkin;
	GUILayout.BeginHorizontal();
	// Each press moves one quality level, and the Qualities label shows the new level on the next
	// GUI pass.
	if (GUILayout.Button("Decrease"))
		QualitySettings.DecreaseLevel();
	if (GUILayout.Button("Increase"))
		QualitySettings.IncreaseLevel();
	GUILayout.EndHorizontal();
	GUI.skin = skin;
}
}

/// <summary>
/// Values that OnGUI switches over; Main is the value Start sets and the target of the back button.
/// </summary>
public enum Page { Main, Options, Credits, HelpPage }
