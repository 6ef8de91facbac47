using UnityEngine;

/// <summary>
/// The store's item list and its in-app panel. Item n (counting from 1) is shown by items[n - 1].
/// </summary>
public class NewStoreScript : MonoBehaviour
{
    public TextMesh[] items;
    public GameObject inAppPanel;

    public void refreshItems()
    {
        for (int i = 0; i < items.Length; i++)
        {
            int item = i + 1;
            items[i].text = PreferenceManager.getItemEquipped() == item ? "EQUIPPED" : PreferenceManager.getitemBought(item) ? "BOUGHT" : "BUY";
        }
    }

    public void ShowInAppPanel(bool show)
    {
        inAppPanel.SetActive(show);
    }
}
