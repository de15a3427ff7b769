/*
 * Gives the rest of the game one shared entry point to Google Play: it signs in on Start and
 * forwards score reports and leaderboard display to the GooglePlayServices component, using that
 * component's first leaderboard id when the caller gives none.
 */
using UnityEngine;

namespace EVTETOR
{
    public class GameServiceController : SingletonParent<GameServiceController>
    {
        public GameCenter gameCenter;
        public GooglePlayServices googlePlayService; // login sign-in
        public bool isLogin;
        void Start()
        {
            Login();
        }
        public void Login()
        {
            googlePlayService.AuthenticateLogin();
        }
        public void ReportScore(long score, string id = "")
        {
            // An empty id, which is the default, sends the score to lstLeaderboardID[0].
            if (id == string.Empty)
            {
                googlePlayService.ReportScore(score, googlePlayService.lstLeaderboardID[0]);
            }
            else
            {
                googlePlayService.ReportScore(score, id);
            }
        }

        public void ShowLeaderboard()
        {
            googlePlayService.ShowLeaderboard();
        }

        public void ShowLeaderboardByID()
        {
            googlePlayService.ShowLeaderboardWithID(googlePlayService.lstLeaderboardID[0]);
        }

        public void GetRanking()
        {
            googlePlayService.getRanking();
        }
    }
}
