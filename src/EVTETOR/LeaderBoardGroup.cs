/*
 * Fills one leaderboard row, cutting the score down to a whole number toward zero (12.9 shows as
 * 12). Only keydata "HighScore10" gets green text; every other row is reset to white, so a reused
 * row never keeps the highlight.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EVTETOR
{
    public class LeaderBoardGroup : MonoBehaviour
    {
        public Text txtRanking;
        public Text txtName;
        public Text txtScore;

        public void SetValue(string keydata, int ranking, string name, float score)
        {
            txtRanking.text = ranking + "";
            txtName.text = name;
            txtScore.text = (int)score + "";

            if (keydata == "HighScore10")
            {
                Color color = new Color();
                ColorUtility.TryParseHtmlString("#79FF3AFF", out color);
                txtName.color = color;
                txtRanking.color = color;
                txtScore.color = color;
            }
            else
            {
                txtName.color = Color.white;
                txtRanking.color = Color.white;
                txtScore.color = Color.white;
            }
        }
    }
}
