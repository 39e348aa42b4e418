/*
 * Runs the in-game pause overlay. It freezes and resumes play through Time.timeScale and the audio
 * listener, and draws the pause menu, the options tabs, an exit-to-menu step and a full-screen
 * loading image with immediate-mode GUI. The current menu page decides both what OnGUI draws and
 * what the Escape key does, while a flag set by another script toggles pausing from Update. It can
 * also measure frame rate, show stat labels and plot a scrolling frame-rate graph with GL lines
 * after the camera renders. The static flags can be read by other scripts.
 */
using System;

public class GameOverlay : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin skin;

    public UnityEngine.GUISkin otherSkin;

    public UnityEngine.GUISkin optionSkin;

    /// <summary>
    /// Z value given to every graph vertex in OnPostRender.
    /// </summary>
    private float gldepth = -0.5f;

    /// <summary>
    /// Seconds of game time during which the session counts as just begun; see IsBeginning.
    /// </summary>
    private float startTime = 0.1f;

    public UnityEngine.Material mat;

    private int tris;

    private int verts;

    /// <summary>
    /// Time scale captured by PauseGame so that UnPauseGame can restore it.
    /// </summary>
    private float savedTimeScale;

    private object pauseFilter;

    private bool showfps;

    private bool showtris;

    private bool showvtx;

    private bool showfpsgraph;

    public UnityEngine.Color lowFPSColor = UnityEngine.Color.red;

    public UnityEngine.Color highFPSColor = UnityEngine.Color.green;

    public int lowFPS = 30;

    public int highFPS = 50;

    public UnityEngine.GameObject start;

    public string url = string.Empty;

    public UnityEngine.Color statColor = UnityEngine.Color.yellow;

    public string[] credits = new string[] {"A Bluefield Games Initiative","Developed by Sollevan"};

    public string[] controlTex = new string[] {"sdfdvvvvvvvv fsdffds","Welcome to Hell"};

    public UnityEngine.Texture[] creditIcons;

    private PageMain currentPage;

    /// <summary>
    /// Holds one frame-rate sample per screen pixel column, with the oldest sample at index 0.
    /// </summary>
    private int[] fpsArray;

    private float fps;

    /// <summary>
    /// Static so other scripts can read it; PauseGame and UnPauseGame keep it in step with the time
    /// scale.
    /// </summary>
    [System.NonSerialized]
    public static bool gamePaused;

    private int toolbarInt;

    /// <summary>
    /// Tab labels; their indices 0 to 2 choose the branch taken in ShowToolbar.
    /// </summary>
    private string[] toolbarStrings = new string[] {"Audio","Graphics","System"};

    public UnityEngine.Texture mContinue;

    public UnityEngine.Texture mRestart;

    public UnityEngine.Texture mOptions;

    public UnityEngine.Texture mCredits;

    public UnityEngine.Texture mExit;

    public UnityEngine.Texture mBack;

    public UnityEngine.Texture mCreditsPage;

    public UnityEngine.Texture mButton;

    [System.NonSerialized]
    private static bool pauseSelected;

    public UnityEngine.Texture loadingScreen;

    /// <summary>
    /// Set just before a scene load so that OnGUI draws only the loading image; Start clears it in
    /// the next scene.
    /// </summary>
    [System.NonSerialized]
    public static bool isLoading;

    public virtual void Start()
    {
        // The array size comes from the screen width at startup.
        fpsArray = new int[UnityEngine.Screen.width];
        // The scale is set to 1 first so the pause-resume pair below saves and restores 1. That
        // pair also leaves the page at None and, within startTime, enables the start object.
        UnityEngine.Time.timeScale = 1;
        this.PauseGame();
        this.UnPauseGame();
        gamePaused = false;
        isLoading = false;
    }

    public virtual void Update()
    {
        // The external flag is cleared here, so each press flips the pause state exactly once.
        if (ExitScript.pausePressed)
        {
            if (gamePaused)
            {
                this.UnPauseGame();
                gamePaused = false;
            }
            else
            {
                this.PauseGame();
                gamePaused = true;
            }
            ExitScript.pausePressed = false;
        }
    }

    public virtual void OnPostRender()
    {
        if (showfpsgraph && mat != null)
        {
            UnityEngine.GL.PushMatrix();
            // The pixel matrix puts sample j in pixel column j, and its height in pixels equals
            // its frame rate.
            UnityEngine.GL.LoadPixelMatrix();
            {
                for (int i = 0;i < mat.passCount;++i)
                {
                    mat.SetPass(i);
                    // GL.LINES joins vertices in pairs (0–1, 2–3 and so on), so the graph is drawn
                    // as separate short segments. The whole set is drawn once per material pass.
                    UnityEngine.GL.Begin(UnityEngine.GL.LINES);
                    {
                        for (int j = 0;j < fpsArray.Length;j++)
                        {
                            UnityEngine.GL.Vertex3(j, fpsArray[j], gldepth);
                        }
                    }
                    UnityEngine.GL.End();
                }
            }
            UnityEngine.GL.PopMatrix();
            // Samples scroll once per rendered frame, after they have been drawn.
            this.ScrollFPS();
        }
    }

    public virtual void ScrollFPS()
    {
        // Shifts every sample one slot left, which drops the oldest one.
        for (int i = 1;i < fpsArray.Length;++i)
        {
            fpsArray[i - 1] = fpsArray[i];
        }
        // Readings of 1000 or more are not stored. In that case the newest slot keeps its previous
        // value, which the shift has also copied one slot to the left.
        if (fps < 1000)
        {
            fpsArray[fpsArray.Length - 1] = (int)fps;
        }
    }

    public static bool IsDashboard()
    {
        return UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXDashboardPlayer;
    }

    public static bool IsBrowser()
    {
        // True on either the Windows or the OS X web player.
        bool result = UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsWebPlayer;
        if (!result)
        {
            result = UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXWebPlayer;
        }
        return result;
    }

    public virtual void LateUpdate()
    {
        // Frame rate is measured only while the counter or the graph is switched on.
        if (showfps || showfpsgraph)
        {
            this.FPSUpdate();
        }
        if (UnityEngine.Input.GetKeyDown("escape"))
        {
            // Escape pauses during play. On the main menu page it resumes, unless play is still
            // within startTime. On any other page it goes back to the main menu page.
            if (currentPage == PageMain.None)
            {
                this.PauseGame();
            }
            else if (currentPage == PageMain.Main)
            {
                if (!this.IsBeginning())
                {
                    this.UnPauseGame();
                }
            }
            else
            {
                currentPage = PageMain.Main;
            }
        }
    }

    public virtual void OnGUI()
    {
        // The skin is reapplied on each GUI pass because other methods swap it.
        if (skin != null)
        {
            UnityEngine.GUI.skin = skin;
        }
        if (!isLoading)
        {
            this.ShowStatNums();
            this.ShowLegal();
            // The paused state is read from the time scale, not from gamePaused.
            if (this.IsGamePaused())
            {
                UnityEngine.GUI.color = statColor;
                if (currentPage == PageMain.Main)
                {
                    PauseMenu();
                }
                else if (currentPage == PageMain.Options)
                {
                    this.ShowToolbar();
                }
                else if (currentPage == PageMain.Credits)
                {
                    this.ShowCredits();
                }
                else if (currentPage == PageMain.Exit)
                {
                    this.ExitControl();
                }
            }
        }
        else
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), loadingScreen);
        }
    }

    public virtual void ShowLegal()
    {
        // When IsLegal is false, a small label is drawn near the bottom-right corner.
        if (!this.IsLegal())
        {
            UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 100, UnityEngine.Screen.height - 20, 90, 20), "adadasd");
        }
    }

    public virtual bool IsLegal()
    {
        // This is true outside a web player. Inside one, the page address must begin with one of
        // two fixed prefixes.
        bool result = !GameOverlay.IsBrowser();
        if (!result)
        {
            result = UnityEngine.Application.absoluteURL.StartsWith("http://www.sollevan.example/");
        }
        if (!result)
        {
            result = UnityEngine.Application.absoluteURL.StartsWith("http://sollevan.example/");
        }
        return result;
    }

    public virtual void ShowToolbar()
    {
        // Opens a centred 400×400 layout area, which EndPage closes.
        this.BeginPage(400, 400);
        if (optionSkin != null)
        {
            UnityEngine.GUI.skin = optionSkin;
        }
        // Toolbar returns the selected tab index, which toolbarInt keeps between frames.
        toolbarInt = UnityEngine.GUILayout.Toolbar(toolbarInt, toolbarStrings);
        switch (toolbarInt)
        {
            case 0:
                this.VolumeControl();
                break;

            case 1:
                this.Qualities();
                this.QualityControl();
                break;

            case 2:
                this.ShowDevice();
                break;

            case 3:
                this.Controls();
                break;
        }
        // Restores the main skin before EndPage draws the back button.
        UnityEngine.GUI.skin = skin;
        this.EndPage();
    }

    public virtual void ShowCredits()
    {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), mCreditsPage);
        this.EndPage();
    }

    public virtual void Controls()
    {
        foreach (string a in controlTex)
        {
            UnityEngine.GUILayout.Label(a);
        }
    }

    public virtual void ShowBackButton()
    {
        // The back button is drawn at its texture's size, 50 px in from the right edge and 60 px
        // up from the bottom. Clicking it returns to the main menu page.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - mBack.width - 50, UnityEngine.Screen.height - mBack.height - 60, mBack.width, mBack.height), mBack, string.Empty))
        {
            currentPage = PageMain.Main;
        }
        // Resets the tint so that later GUI calls are not coloured by statColor.
        UnityEngine.GUI.color = UnityEngine.Color.white;
    }

    public virtual void ShowDevice()
    {
        if (optionSkin != null)
        {
            UnityEngine.GUI.skin = optionSkin;
        }
        UnityEngine.GUILayout.Label("Unity player version " + UnityEngine.Application.unityVersion);
        UnityEngine.GUILayout.Label("Graphics: " + UnityEngine.SystemInfo.graphicsDeviceName + " " + UnityEngine.SystemInfo.graphicsMemorySize + "MB\n" + UnityEngine.SystemInfo.graphicsDeviceVersion + "\n" + UnityEngine.SystemInfo.graphicsDeviceVendor);
        UnityEngine.GUILayout.Label("Shadows: " + UnityEngine.SystemInfo.supportsShadows);
        UnityEngine.GUILayout.Label("Image Effects: " + UnityEngine.SystemInfo.supportsImageEffects);
        UnityEngine.GUILayout.Label("Render Textures: " + UnityEngine.SystemInfo.supportsRenderTextures);
        UnityEngine.GUI.skin = skin;
    }

    public virtual void Qualities()
    {
        // Shows the name of the active quality level.
        UnityEngine.GUILayout.Label(UnityEngine.QualitySettings.names[UnityEngine.QualitySettings.GetQualityLevel()]);
    }

    public virtual void QualityControl()
    {
        if (optionSkin != null)
        {
            UnityEngine.GUI.skin = optionSkin;
        }

        UnityEngine.GUILayout.BeginHorizontal();

        if (UnityEngine.GUILayout.Button("Decrease"))
        {
            UnityEngine.QualitySettings.DecreaseLevel();
        }

        if (UnityEngine.GUILayout.Button("Increase"))
        {
            UnityEngine.QualitySettings.IncreaseLevel();
        }

        UnityEngine.GUILayout.EndHorizontal();

        UnityEngine.GUI.skin = skin;
    }

    public virtual void VolumeControl()
    {
        if (skin != null)
        {
            UnityEngine.GUI.skin = skin;
        }
        UnityEngine.GUILayout.Label("Volume");
        // The slider writes directly to the global listener volume, in the range 0 to 1.
        UnityEngine.AudioListener.volume = UnityEngine.GUILayout.HorizontalSlider(UnityEngine.AudioListener.volume, 0, 1);
    }

    public virtual void StatControl()
    {
        UnityEngine.GUILayout.BeginHorizontal();
        showfps = UnityEngine.GUILayout.Toggle(this.showfps, "FPS");
        showtris = UnityEngine.GUILayout.Toggle(this.showtris, "Triangles");
        showvtx = UnityEngine.GUILayout.Toggle(this.showvtx, "Vertices");
        showfpsgraph = UnityEngine.GUILayout.Toggle(this.showfpsgraph, "FPS");
        UnityEngine.GUILayout.EndHorizontal();
    }

    public virtual void ExitControl()
    {
        // This runs on every GUI pass while the Exit page is shown. Setting isLoading first makes
        // the next pass draw only the loading image.
        isLoading = true;
        UnityEngine.Application.LoadLevel("MainMenu");
    }

    public virtual void FPSUpdate()
    {
        // smoothDeltaTime gives a damped reading; for example, 0.02 s gives 1 / 0.02 = 50 fps.
        float time = UnityEngine.Time.smoothDeltaTime;
        // Skipped while paused or when the time is zero, which avoids dividing by zero; fps keeps
        // its last value.
        if (!this.IsGamePaused() && time != 0)
        {
            fps = 1 / time;
        }
    }

    public virtual void ShowStatNums()
    {
        // A 100×200 area at the top-right corner holds the stat labels.
        UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(UnityEngine.Screen.width - 100, 10, 100, 200));
        if (showfps)
        {
            // The format rounds and groups thousands; for example, 1234.6 becomes "1,235 fps".
            string fpsText = fps.ToString("#,##0 fps");
            // The tint blends from lowFPSColor to highFPSColor. With the defaults, 40 fps gives
            // (40 − 30) / (50 − 30) = 0.5, halfway between. Lerp clamps the factor, so anything
            // below 30 gets the full low colour and anything above 50 the full high colour.
            UnityEngine.GUI.color = UnityEngine.Color.Lerp(lowFPSColor, highFPSColor, ((fps - lowFPS) / (highFPS - lowFPS)));
            UnityEngine.GUILayout.Label(fpsText);
        }
        if (showtris || showvtx)
        {
            UnityEngine.GUI.color = statColor;
        }
        if (showtris)
        {
            UnityEngine.GUILayout.Label(tris + "tri");
        }
        if (showvtx)
        {
            UnityEngine.GUILayout.Label(verts + "vtx");
        }
        UnityEngine.GUILayout.EndArea();
    }

    public virtual void BeginPage(float width, float height)
    {
        // Centres the area horizontally and places it 50 px below the vertical centre. For
        // example, a 1280×720 screen with a 400×400 page gives x = 440 and y = 160 + 50 = 210.
        UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect((UnityEngine.Screen.width - width) / 2, ((UnityEngine.Screen.height - height) / 2) + 50, width, height));
    }

    public virtual void EndPage()
    {
        UnityEngine.GUILayout.EndArea();
        // Every page except the main menu page gets a back button.
        if (currentPage != PageMain.Main)
        {
            this.ShowBackButton();
        }
    }

    public virtual bool IsBeginning()
    {
        return UnityEngine.Time.time < startTime;
    }

    public virtual void PauseMenu()
    {
        // Four image buttons are drawn at 1/1.4 of their texture size, stacked 60 px apart
        // starting a third of the way down the screen.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - mContinue.width / 2 + 105, UnityEngine.Screen.height / 3, mContinue.width/1.4f, mContinue.height/1.4f), mContinue, string.Empty))
        {
            this.UnPauseGame();
        }
        
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - mRestart.width / 2 + 95, (UnityEngine.Screen.height / 3)+60, mRestart.width / 1.4f, mRestart.height / 1.4f), mRestart, string.Empty))
        {
            // Restart reloads the race scene behind the loading image.
            isLoading = true;
            UnityEngine.Application.LoadLevel("KhandalaScene4");
        }

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - mOptions.width / 2 + 85, (UnityEngine.Screen.height / 3) + 120, mOptions.width / 1.4f, mOptions.height / 1.4f), mOptions, string.Empty))
        {
            currentPage = PageMain.Options;
        }

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - mExit.width / 2 + 75, (UnityEngine.Screen.height / 3) + 180, mExit.width / 1.4f, mExit.height / 1.4f), mExit, string.Empty))
        {
            currentPage = PageMain.Exit;
        }
    }

    public virtual void PauseGame()
    {
        // The current scale is saved before it is zeroed so that UnPauseGame can put it back.
        savedTimeScale = UnityEngine.Time.timeScale;
        UnityEngine.Time.timeScale = 0;
        UnityEngine.AudioListener.pause = true;
        if (object.Equals(pauseFilter, true))
            pauseFilter = true;
        // Pausing always opens on the main menu page.
        currentPage = PageMain.Main;
        gamePaused = true;
    }

    public virtual void UnPauseGame()
    {
        UnityEngine.Time.timeScale = savedTimeScale;
        UnityEngine.AudioListener.pause = false;
        if (object.Equals(pauseFilter, true))
            pauseFilter = false;
        currentPage = PageMain.None;
        // During the opening moments, unpausing also enables the start object if one is assigned.
        if (this.IsBeginning() && start != null)
        {
            start.SetActive(true);
        }
        gamePaused = false;
    }

    public virtual bool IsGamePaused()
    {
        return UnityEngine.Time.timeScale == 0;
    }

    public virtual void OnApplicationPause()
    {
        // Keeps the listener paused when the application is paused while the game is already
        // paused.
        if (this.IsGamePaused())
        {
            UnityEngine.AudioListener.pause = true;
        }
    }

    public void Main()
    {
    }
}

/// <summary>
/// Pages of the pause overlay; None means no menu is showing and play is running.
/// </summary>
public enum PageMain
{
    None,
    Main,
    Options,
    Credits,
    Exit
}
