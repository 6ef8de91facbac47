using System;
using UnityEngine;

/// <summary>
/// Energy of 0 to 10 points, one spent on each play. It is kept as a fraction through
/// PreferenceManager's energy value (1.0, the default, is full); the part of a point beyond the
/// whole points is time already gone towards the next one. A point comes back every 600 seconds of
/// clock time, also while the game is closed: the clock time last counted is kept as the game's
/// close time.
/// </summary>
public class EnergyManager
{
    public const int MaxEnergy = 10;
    public const float SecondsPerPoint = 600f;

    // The stored fraction, after adding the time gone since it was last counted.
    public static float EnergyPercentage
    {
        get
        {
            float value = PreferenceManager.getEnergyValue();
            DateTime last = PreferenceManager.getGameCloseTime();
            PreferenceManager.setGameCloseTime();
            // Counted to the stored (whole-second) clock time, so no part of a second is lost.
            DateTime now = PreferenceManager.getGameCloseTime();
            if (value < 1 && last != DateTime.MinValue && now > last)
            {
                value = Mathf.Min(1, value + (float)(now - last).TotalSeconds / (SecondsPerPoint * MaxEnergy));
                PreferenceManager.setEnergyValue(value);
            }
            return value;
        }
    }

    public static int EnergyValue
    {
        get { return Mathf.FloorToInt(EnergyPercentage * MaxEnergy + 0.001f); }
    }

    public static bool HasEnoughEnergyToPlay()
    {
        return EnergyValue >= 1;
    }

    public static void UseEnergy()
    {
        PreferenceManager.setEnergyValue(Mathf.Max(0, EnergyPercentage - 1f / MaxEnergy));
    }

    public static void FillEnergy()
    {
        PreferenceManager.setEnergyValue(1);
    }

    // Seconds until the energy is full again.
    public static float RemainingSeconds
    {
        get { return (1 - EnergyPercentage) * SecondsPerPoint * MaxEnergy; }
    }
}
