using UnityEngine;

/// <summary>
/// A hint marker: the scene's markers take these values from the level definition's hints.
/// </summary>
public class HintDesc : MonoBehaviour
{
    public bool IsAcTive;
    public string desc = "";
    // 1 to 3: picks the marker light's colour.
    public int StarsEarned = 1;
    public bool CameraTutorialHint, FileTutorialHint, secondforcedpath, pushpathTutorial, is_arrow_point_it;
    public bool PushTutorialHint, PullTutorialHint, secondfileTutorial, RodPathtutorial;
    public bool ToiletTutorialHint, HammerTutorialHint;
    // Hint numbers to show next, and to hide, once this hint is done.
    public int[] NextHint_ActivateList = new int[0];
    public int[] DisableHintList = new int[0];
}
