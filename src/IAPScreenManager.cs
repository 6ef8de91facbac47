using UnityEngine;

/// <summary>
/// The IAP screen: the coins panel shows when it opens, the cash panel on request. Its product
/// buttons send the name of the InAppHandler purchase (e.g. "Coins3", "Cash2").
/// </summary>
public class IAPScreenManager : MonoBehaviour
{
    public GameObject coinsPanel;
    public GameObject cashPanel;
    public MainMenu menu;

    // Opens the cash panel once the screen has arrived, and releases the menu's input.
    public void onGetCash()
    {
        coinsPanel.SetActive(false);
        cashPanel.SetActive(true);
        menu.SetIgnoreInput(false);
    }

    /// <summary>
    /// From the cash panel, back returns to the coins panel and the screen stays open (true); from
    /// the coins panel the screen leaves (false).
    /// </summary>
    public bool onBACK()
    {
        bool wasCash = cashPanel.activeSelf;
        cashPanel.SetActive(false);
        coinsPanel.SetActive(true);
        if (wasCash) return true;
        GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(1);
        return false;
    }

    void onBuy(string product)
    {
        typeof(InAppHandler).GetMethod("Purchase_" + product).Invoke(null, null);
    }

    void onRestore()
    {
        InAppHandler.RestorePurchases();
    }
}
