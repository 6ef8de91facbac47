using UnityEngine;

/// <summary>
/// A colour laid over the whole screen: set at once, or faded to over some seconds.
/// </summary>
public class CameraFade : MonoBehaviour
{
    public Color currentScreenOverlayColor = new Color(0, 0, 0, 0);
    Color fadeFrom, fadeTo;
    float fadeTime, fadeElapsed;

    public void SetScreenOverlayColor(Color color)
    {
        currentScreenOverlayColor = color;
        fadeTime = 0;
    }

    public void StartFade(Color color, float seconds)
    {
        fadeFrom = currentScreenOverlayColor;
        fadeTo = color;
        fadeTime = seconds;
        fadeElapsed = 0;
    }

    void Update()
    {
        if (fadeTime <= 0) return;
        fadeElapsed += Time.deltaTime;
        currentScreenOverlayColor = Color.Lerp(fadeFrom, fadeTo, fadeElapsed / fadeTime);
        if (fadeElapsed >= fadeTime) fadeTime = 0;
    }
}
