using UnityEngine;

public class Methods
{
    // Plays the sound only while sound is switched on.
    public static void playSound(AudioSource source)
    {
        if (PreferenceManager.getSoundStatus())
        {
            source.Play();
        }
    }
}
