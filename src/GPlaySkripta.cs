/*
 * Wraps Google Play Games sign-in, achievements and leaderboards, and keeps its object alive
 * across scene loads. Start activates the Play Games platform as Social.Active, then signs in
 * again if a PlayerPrefs key shows an earlier successful sign-in. The Logovan field records
 * sign-ins made through this object, and achievement and score reports are dropped while it is
 * false. Sign-in state is sent to an object named SettingsCeo as ProverioGoogle with "logovan" or
 * "nijelogovan", and OnemoguciResume is sent to an object named Komunikacija before sign-in or
 * leaderboard UI starts.
 */
using UnityEngine;

public class GPlaySkripta : MonoBehaviour {

    /// <summary>
    /// Set true only in a successful Authenticate callback here and cleared by IzlogujSe.
    /// JelLogovan reads Social.localUser.authenticated instead, so the two can disagree.
    /// </summary>
    private bool Logovan;
    /// <summary>
    /// Indexed by the leaderBoardID argument of PublishScore and ShowLeaderBoard, so valid ids are
    /// 0 to 6; any other value throws IndexOutOfRangeException.
    /// </summary>
    private string[] LeaderBoardIds = new string[] { "LEADERBOARD_ID_1",
                                                     "LEADERBOARD_ID_2",
                                                     "LEADERBOARD_ID_3",
                                                     "LEADERBOARD_ID_4",
                                                     "LEADERBOARD_ID_5",
                                                     "LEADERBOARD_ID_6",
                                                     "LEADERBOARD_ID_7"};

    /// <summary>
    /// Indexed by OtkljucajAch, so valid values are 0 to 4.
    /// </summary>
    private string[] AchIDs = new string[] { "ACHIEVEMENT_ID_1",
                                             "ACHIEVEMENT_ID_2",
                                             "ACHIEVEMENT_ID_3",
                                             "ACHIEVEMENT_ID_4",
                                             "ACHIEVEMENT_ID_5" };
    // Use this for initialization
    void Start () {
        
        DontDestroyOnLoad(gameObject);
        
        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        // Activate has to run before any Social call, because later lines cast Social.Active to
        // PlayGamesPlatform.
        GooglePlayGames.PlayGamesPlatform.Activate();
        // The key is written only after a successful sign-in and deleted on sign-out, so its
        // presence alone means the player signed in before; the stored value is never read.
        if(PlayerPrefs.HasKey("LogovanSaGoogle"))
        LogujSe();

    }



    /// <summary>
    /// Unlocks by reporting 100 percent progress; the callback ignores the result, so a failed
    /// report goes unnoticed.
    /// </summary>
    public void OtkljucajAch(int ach)
    {
        if(Logovan)
        Social.ReportProgress(AchIDs[ach],  100.0f, (bool success) => {
        });
        
    }


    public void LogujSe()
    {
        Debug.Log("krece logovanje");
        // Find returns null if no active object named Komunikacija exists, and SendMessage on it
        // then throws NullReferenceException.
        GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
        // On a failed sign-in nothing is reported back: Logovan stays false and the PlayerPrefs
        // key is left as it was.
        if (!Logovan) { 
            Social. localUser.Authenticate((bool success) => {

                if (success)
                {
                    Debug.Log("logovao se");
                    GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
                    Logovan = true;
                    PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
                    LogovanJe();
                }
            });
        }
    }

    /// <summary>
    /// Asks the social platform directly rather than reading Logovan.
    /// </summary>
    public bool JelLogovan()
    {
        return Social.localUser.authenticated; 
    }

    /// <summary>
    /// Answers through LogovanJe or NijeLogovan, which reply with ProverioGoogle.
    /// </summary>
    public void ProveriSignIn()
    {
        if (JelLogovan()) { 
            LogovanJe();
        }
        else
        {
            NijeLogovan();
        }
    }

    private void LogovanJe()
    {
        // Find only sees active objects, so when the settings screen is closed nothing is sent.
        if (GameObject.Find("SettingsCeo") != null)
        {
            GameObject.Find("SettingsCeo").SendMessage("ProverioGoogle", "logovan");
        }
    }

    private void NijeLogovan()
    {
        if (GameObject.Find("SettingsCeo") != null)
        {
            GameObject.Find("SettingsCeo").SendMessage("ProverioGoogle", "nijelogovan");
        }
    }

    /// <summary>
    /// Deleting the key stops Start from signing in again on the next launch.
    /// </summary>
    public void IzlogujSe()
    {
        Logovan = false;
        PlayerPrefs.DeleteKey("LogovanSaGoogle");
        ((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();

    }
    public void PublishScore(int leaderBoardID, int Score)
    {
        Debug.Log("-------------> GP Publish Score id:" + (leaderBoardID) + " Score:" + Score);
        // The score is logged above even when it is then dropped here because Logovan is false.
        if (Logovan) { 
        Social.ReportScore(Score, LeaderBoardIds[leaderBoardID], (bool success) => {
        });
        }
    }


    public void ShowLeaderBoard(int leaderBoardID)
    {
        Debug.Log("-------------> GP ShowLeaderBoard id:" + leaderBoardID);
        GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
        // When not signed in, authentication runs first and the board opens only on success; on
        // failure nothing is shown. The lambda captures leaderBoardID for use after sign-in
        // completes.
        if (Logovan) { 
        ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardIds[leaderBoardID]);
        }
        else
        {
            Social.localUser.Authenticate((bool success) => {

                if (success)
                {
                    Logovan = true;
                    GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
                    ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardIds[leaderBoardID]);
                }
            });
        }
        // Runs straight away, before the asynchronous sign-in above has finished.
        Debug.Log("GP Show LeaderBoard id:" + leaderBoardID);
    }
}
