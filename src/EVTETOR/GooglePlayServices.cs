/*
 * Wraps Google Play Games sign-in, leaderboards and achievements. AuthenticateLogin activates Play
 * Games as the platform behind Unity's Social API, so the Social calls below go to Google Play; on
 * success it sets GameServiceController.isLogin and passes the user name to DataGame. Operations
 * that take no explicit id use lstLeaderboardID[0]. getListHightScore loads a leaderboard and
 * hands it to LoadUsersAndDisplay, which looks up each scorer's profile to build high-score
 * entries. getRanking fetches only the player's own rank and pushes it to the gameplay UI.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace EVTETOR
{
    public class GooglePlayServices : MonoBehaviour
    {
        /// <summary>
        /// Leaderboard ids set in the inspector; several methods read index 0, so at least one
        /// entry must be present.
        /// </summary>
        public string[] lstLeaderboardID;
        public string[] lstAchievementID;
        // Start is called before the first frame update
        void Start()
        {

        }

        public void AuthenticateLogin()
        {
            // Activate makes PlayGamesPlatform the active Social implementation, so
            // Social.localUser below signs in through Google Play.
            PlayGamesPlatform.Activate();

            Social.localUser.Authenticate(success =>
            {
                // A failed sign-in does nothing, so isLogin keeps its previous value.
                if (success)
                {
                    Debug.Log("Login success");
                    SingletonParent<GameServiceController>.instance.isLogin = true;
                    SingletonParent<DataGame>.instance.UpdateNameMySelf(Social.localUser.userName);
                }
            });
        }

        public void ShowLeaderboard()
        {
            Social.ShowLeaderboardUI();
        }

        public void ShowLeaderboardWithID(string id)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(id);
        }

        public void ShowAchievements()
        {
            Social.ShowAchievementsUI();
        }

        public void ReportAchievement(string achievementId, double progress)
        {
            Social.ReportProgress(achievementId, progress, (bool result) => {
                Debug.Log(result ? $"Successfully reported achievement {achievementId}" : $"Failed to report achievement {achievementId}");
            });
        }

        public void IncrementingReportAchievement(string achievementId, double progress)
        {
            PlayGamesPlatform.Instance.IncrementAchievement(achievementId, 5, success =>
            {

            });
        }

        public void ReportScore(long score, string leaderboardID)
        {
            Social.ReportScore(score, leaderboardID, success =>
            {
                if (success)
                {
                }
                else
                {
                }
            });
        }

        public void getListHightScore()
        {
            // create object leaderboard
            ILeaderboard lb = PlayGamesPlatform.Instance.CreateLeaderboard();
            lb.id = lstLeaderboardID[0];
            lb.LoadScores(ok => {
                if (ok)
                {
                    LoadUsersAndDisplay(lb);
                }
                else
                {
                    Debug.Log("Error retrieving leaderboard");
                }
            });
        }

        /// <summary>
        /// Collects the user id of every score, loads all those profiles in one batch, then builds
        /// one DataHighScoreDTO per score in leaderboard order. FindUser matches each score to its
        /// profile. A score whose profile was not returned gets an empty name in the DTO and an
        /// **unk_ placeholder in the status text.
        /// </summary>
        private void LoadUsersAndDisplay(ILeaderboard lb)
        {
            List<DataHighScoreDTO> lstScoreDTO = new List<DataHighScoreDTO>();

            // get the user ids
            List<string> userIDs = new List<string>();
            foreach (IScore score in lb.scores)
            {
                userIDs.Add(score.userID);
            }

            // load the profiles
            Social.LoadUsers(userIDs.ToArray(), (users) => {
                string status = "Leaderboard loading: " + lb.title +
                    " count = " + lb.scores.Length;
                foreach (IScore score in lb.scores)
                {
                    IUserProfile user = FindUser(users, score.userID);
                    status += "\n" + score.formattedValue + " by " +
                        (user != null ? user.userName : "**unk_" + score.userID + "**");

                    DataHighScoreDTO dto = new DataHighScoreDTO();
                    dto.NamePeople = user != null ? user.userName : string.Empty;
                    dto.Value = score.value;
                    dto.Rank = score.rank;
                    lstScoreDTO.Add(dto);
                }
            });
        }

        /// <summary>
        /// Linear search by id that returns null when no profile matches; the caller turns null
        /// into an empty or placeholder name.
        /// </summary>
        IUserProfile FindUser(IUserProfile[] users, string userID)
        {
            for (int i = 0; i < users.Length; i++)
            {
                if (users[i].id == userID)
                {
                    return users[i];
                }
            }
            return null;
        }

        public void getRanking()
        {
            // Player-centered, 5 rows, public, all-time. Only the player's own rank is used; with no
            // score of the player's the rank shown stays as it was.
            PlayGamesPlatform.Instance.LoadScores(lstLeaderboardID[0], LeaderboardStart.PlayerCentered, 5,
                    LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime,
                    (LeaderboardScoreData data) => {
                        if (data.PlayerScore != null)
                        {
                            UI_GamePlay.instance.UpdateRankingLeaderboardGlobal(data.PlayerScore.rank);
                        }
                    });
        }   
    }
}
