using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Security;
using System.Xml.Serialization;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

using UnityEngine.SocialPlatforms;
/// <summary>
/// Signs in to Play Games at start and posts the three arrest counts to their leaderboards once, on
/// the first frame.
/// </summary>
public class ConnectToGoogleServicesDuke : MonoBehaviour {

    public bool IsConnectedToGoogleServices ;
    public int busted;
    public int stage2int;
    public int stage3int;
    public int stage4int;
    public int stage5int;
    public int stage6int;

    public float overalltime;
    public int overalltimeint;
    public int test;
    public bool connecttoleaderboard;
    public int allstages;
    public Text streakrecordtxt;
    public int arrestspro;
    public int arrestssemipro;
    public int arrestsrookie;
    public bool sendscores = true;

    void Start()
    {
        // The pro count is stored under the key "arrests". Missing keys read as 0.
        arrestspro = PlayerPrefs.GetInt("arrests", 0);
        arrestssemipro = PlayerPrefs.GetInt("arrestssemipro", 0);
        arrestsrookie = PlayerPrefs.GetInt("arrestsrookie", 0);

        // Authenticate using the PlayGamesPlatform
        PlayGamesPlatform.Activate();
        // activate debug log
        PlayGamesPlatform.DebugLogEnabled = true;
connecttoleaderboard = true;

        // Activate above makes Play Games the Social platform, so this is the Play Games user. The
        // sign-in result is not used; Update reports the scores once it has completed.
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {
            });
            
        }
    }

    void Update()
    {
        // Scores are read from PlayerPrefs when they are sent, not from the fields loaded in
        // Start, and wait until the sign-in has completed.
        if (sendscores == true && Social.localUser.authenticated)
        {

            // Reports a new high score
            Social.ReportScore(PlayerPrefs.GetInt("arrests"), "LEADERBOARD_ID_ARRESTS_PRO",
            (bool success) => {
            }
            
            );

            Social.ReportScore(PlayerPrefs.GetInt("arrestssemipro"), "LEADERBOARD_ID_ARRESTS_SEMIPRO",
            (bool success) => {
            }

            );

            Social.ReportScore(PlayerPrefs.GetInt("arrestsrookie"), "LEADERBOARD_ID_ARRESTS_ROOKIE",
            (bool success) => {
            }

            );
          
            // Cleared after one pass, so nothing is posted again unless sendscores is set back to
            // true.
            sendscores = false;
        }
    }

    public void ToLeaderboard()
    {
        // After one failed attempt, connecttoleaderboard stays false, so the board will not open
        // again until Start runs.
        if(Social.localUser.authenticated == true && connecttoleaderboard == true)
        Social.ShowLeaderboardUI();
        else
        connecttoleaderboard = false;

    }
}
