/// <summary>
/// Upgrade bounds of the five guns: engine, barrel, armor and damage, indexed by gun.
/// </summary>
public class STATCONSTANTS
{
    public static readonly float[] GunMinEngine = { 1, 2, 3, 4, 5 };
    public static readonly float[] GunMaxEngine = { 10, 12, 14, 16, 18 };

    public static readonly float[] GunMinBarrel = { 1, 1, 1, 1, 1 };
    public static readonly float[] GunMaxBarrel = { 5, 6, 7, 8, 9 };

    public static readonly int[] GunMinArmor = { 10, 20, 30, 40, 50 };
    public static readonly int[] GunMaxArmor = { 100, 120, 140, 160, 180 };

    public static readonly int[] GunMinDamage = { 5, 7, 10, 14, 20 };
    public static readonly int[] GunMaxDamage = { 50, 70, 100, 140, 200 };
}
