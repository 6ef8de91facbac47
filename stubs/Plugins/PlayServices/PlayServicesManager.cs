// Stand-in for the Google Play games sign-in service: no player can sign in here, so the
// leaderboard is not shown.
using UnityEngine;

public class PlayServicesManager
{
    public static void ShowLeaderboard()
    {
        Debug.Log("PlayServices: no player is signed in; leaderboard not shown");
    }
}
