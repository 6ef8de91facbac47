using UnityEngine;

/// <summary>
/// The menu's energy bar: its fill is scaled to the energy out of 10 and its text shows the value.
/// </summary>
public class EnergyBar : MonoBehaviour
{
    public Transform bar;
    public TextMesh valueText;

    public void updateBar(int value)
    {
        bar.localScale = new Vector3(value / (float)EnergyManager.MaxEnergy, 1, 1);
        valueText.text = value.ToString();
    }
}
