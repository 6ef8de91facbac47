using UnityEngine;

/// <summary>
/// The store's item list and its in-app panel. Item n (counting from 1) is shown by items[n - 1]
/// and costs prices[n - 1] cash.
/// </summary>
public class NewStoreScript : MonoBehaviour
{
    public TextMesh[] items;
    public int[] prices;
    public GameObject inAppPanel;

    /// <summary>
    /// An item button sends its item number. A bought item is equipped; else, with enough cash, it
    /// is bought and equipped; else the in-app panel opens and nothing is spent.
    /// </summary>
    public void OnItemPressed(int item)
    {
        MainMenu menu = FindObjectOfType<MainMenu>();
        if (!PreferenceManager.getitemBought(item) && PreferenceManager.getPlayerCash() >= prices[item - 1])
        {
            PreferenceManager.decrementPlayerCash(prices[item - 1]);
            PreferenceManager.setitemBought(item);
            menu.reloadCash();
        }
        if (PreferenceManager.getitemBought(item))
        {
            PreferenceManager.setItemEquipped(item);
        }
        else
        {
            ShowInAppPanel(true);
        }
        refreshItems();
        menu.ItemSelected();
    }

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
