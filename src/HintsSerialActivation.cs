using UnityEngine;

/// <summary>
/// The level's hints come one after another: only the hint now due is shown.
/// </summary>
public class HintsSerialActivation : MonoBehaviour
{
    public GameObject[] hints;
    public int currentHintnumber;

    void Update()
    {
        for (int i = 0; i < hints.Length; i++)
        {
            hints[i].SetActive(i == currentHintnumber);
        }
    }
}
