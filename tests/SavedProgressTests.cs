/*
 * Checks rules on saved progress: XP level lookup, clamping of mode levels at their last level,
 * and gun upgrades capped at a maximum.
 */
using Xunit;

public class SavedProgressTests : SceneTest
{
    [Fact]
    public void XpLevelComesFromTheTableAndIsExtrapolatedPastIt()
    {
        // getXP_LEVEL returns the level and writes values through the ref arguments; limit is the
        // XP bound for the level reached.
        int xp = 0, limit = 0;
        PreferenceManager.setXP(650);
        Assert.Equal(3, PreferenceManager.getXP_LEVEL(ref xp, ref limit));
        Assert.Equal(1162, limit);

        // A total this large must still yield a level, here 92, and its limit.
        PreferenceManager.setXP(2127235);
        Assert.Equal(92, PreferenceManager.getXP_LEVEL(ref xp, ref limit));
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
        // Adding 1000 overshoots, so capacity stops at the gun's maximum.
        PreferenceManager.upgradeAirGunCapacity(2, 1000f);
        Assert.Equal(STATCONSTANTS.GunMaxEngine[2], PreferenceManager.getAirGunCapacity(2));
    }
}
