// Stand-in for the Google Play Games plug-in, which can't be had here: once activated, signing in
// through UnityEngine.Social succeeds, and Social keeps each leaderboard's best score.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool activated;

        public static void Activate()
        {
            activated = true;
        }
    }
}
