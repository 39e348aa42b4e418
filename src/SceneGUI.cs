/*
 * Runs a selection screen. Previous and next buttons cycle the materials in mats onto one object,
 * and a play button starts the race scene behind a loading image. The selected index is static, so
 * it survives scene loads, and Start reapplies it. On Android a full-screen ad is requested once,
 * on the first Update.
 */
using System;

public class SceneGUI : UnityEngine.MonoBehaviour
{
    public UnityEngine.Material[] mats;

    public UnityEngine.GameObject ga;

    [System.NonSerialized]
    public static int index;

    public UnityEngine.Texture prevButton;

    public UnityEngine.Texture nextButton;

    public UnityEngine.Texture playButton;

    public UnityEngine.GUISkin newSkin;

    public UnityEngine.GUISkin skin;

    public UnityEngine.Color statColor = UnityEngine.Color.yellow;

    public UnityEngine.GameObject destroy1;

    public UnityEngine.GameObject destroy2;

    public UnityEngine.GameObject destroy3;

    public UnityEngine.GameObject destroy4;

    public UnityEngine.GameObject destroy5;

    public UnityEngine.Texture loadingScreen;

    private bool isLoading;

    private bool showAds;

    public virtual void Start()
    {
        // Reapplies the selection kept in the static index.
        ga.renderer.material = mats[index];
        isLoading = false;
        showAds = false;
    }

    public virtual void Update()
    {
        if (!showAds)
        {
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
            {
                AdunionUnityIns.Instance.ShowFullScreenAdCs("gamedefault");
            }
            // This flag is set on every platform, so the ad is requested at most once per scene
            // load.
            showAds = true;
        }
    }

    public virtual void OnGUI()
    {
        if (skin != null)
        {
            UnityEngine.GUI.skin = skin;
        }
        if (!isLoading)
        {
            if (newSkin != null)
            {
                UnityEngine.GUI.skin = newSkin;
            }
            UnityEngine.GUI.color = statColor;
            // The area is anchored 180 px above the bottom edge, and the button Rects below are
            // measured from its corner.
            UnityEngine.GUILayout.BeginArea(new UnityEngine.Rect(10, UnityEngine.Screen.height - 180, UnityEngine.Screen.width - 10, 300));
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(20, 100, prevButton.width / 1.5f, prevButton.height / 1.5f), prevButton, string.Empty))
            {
                index--;
                // Wraps backwards: with three materials, stepping back from 0 gives 2.
                if (index < 0)
                    index = mats.Length - 1;
                ga.renderer.material = mats[index];
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width - nextButton.width + 50, 100, nextButton.width / 1.5f, nextButton.height / 1.5f), nextButton, string.Empty))
            {
                index++;
                // Wraps forwards: with three materials, stepping on from 2 gives 0.
                if (index > mats.Length - 1)
                    index = 0;
                ga.renderer.material = mats[index];
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - playButton.width / 2 + 10, 100, playButton.width / 1.5f, playButton.height / 1.5f), playButton, string.Empty))
            {
                // Later GUI passes show only the loading image while the scene loads.
                isLoading = true;
                UnityEngine.Application.LoadLevel("KhandalaScene4");
            }
            UnityEngine.GUILayout.EndArea();
        }
        else
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), loadingScreen);
        }
    }

    public void Main()
    {
    }
}
