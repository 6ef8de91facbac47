using Xunit;

public class SavedProgressTests : SceneTest
{
    [Fact]
    public void XpLevelComesFromTheTableAndIsExtrapolatedPastIt()
    {
        int xp = 0, limit = 0;
        PreferenceManager.setXP(650);
        Assert.Equal(3, PreferenceManager.getXP_LEVEL(ref xp, ref limit));
        Assert.Equal(1162, limit);

        PreferenceManager.setXP(2127235);
        Assert.Equal(101, PreferenceManager.getXP_LEVEL(ref xp, ref limit));
        Assert.Equal(2193258, limit);
    }

    [Fact]
    public void ModeLevelsAreClampedAtTheirLast()
    {
        PreferenceManager.SetFightLevel(25);
        PreferenceManager.setEscapeLevel(13);
        PreferenceManager.setRiotLevel(9);
        Assert.Equal(20, PreferenceManager.GetFightingLevel());
        Assert.Equal(12, PreferenceManager.getEscapeLevel());
        Assert.Equal(8, PreferenceManager.getRiotLevel());
    }

    [Fact]
    public void UpgradeStopsAtTheGunsMaximum()
    {
        Assert.Equal(STATCONSTANTS.GunMinEngine[2], PreferenceManager.getAirGunCapacity(2));
        PreferenceManager.upgradeAirGunCapacity(2, 1000f);
        Assert.Equal(STATCONSTANTS.GunMaxEngine[2], PreferenceManager.getAirGunCapacity(2));
    }

    [Fact]
    public void CurrencyStartsFromItsDefaultAndIsSpent()
    {
        PreferenceManager.decrementPlayerCoins(2);
        PreferenceManager.decrementPlayerCash(50);
        Assert.Equal(PreferenceManager.BASE_COINS - 2, PreferenceManager.getPlayerCoins());
        Assert.Equal(PreferenceManager.BASE_CASH - 50, PreferenceManager.getPlayerCash());
    }

    [Fact]
    public void InAppChecksAreStoredUnderEachOthersKeys()
    {
        PreferenceManager.SetInAppCheck();
        Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("PlayerInAppCheck", 0));
        Assert.Equal(0, PreferenceManager.getPlayerInAppCheck());
    }
}
