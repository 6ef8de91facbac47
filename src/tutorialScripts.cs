using UnityEngine;

/// <summary>
/// The escape level's tutorial prompts: a step shows its prompt until the step is finished.
/// </summary>
public class tutorialScripts : MonoBehaviour
{
    public GameObject hammerPrompt;
    public GameObject rodPrompt;
    public GameObject toiletPrompt;
    bool hammerFinished, rodFinished, toiletFinished;

    public void Hammer_tutorial_2()
    {
        hammerPrompt.SetActive(!hammerFinished);
    }

    public void finish_Hammer_tutorial()
    {
        hammerFinished = true;
        hammerPrompt.SetActive(false);
    }

    public void finish_Rod_tutorial()
    {
        rodFinished = true;
        rodPrompt.SetActive(false);
    }

    public void Toilet_tutorial_2()
    {
        toiletPrompt.SetActive(!toiletFinished);
    }

    public void finish_Toilet_tutorial()
    {
        toiletFinished = true;
        toiletPrompt.SetActive(false);
    }
}
