/*
 * Wraps Unity's Social API in a singleton created on first use. Init signs in the local user and
 * only logs the outcome. The report methods post a score to one of two fixed leaderboard ids and
 * ignore whether the post succeeded.
 */
using UnityEngine;

/// <summary>
/// Sign-in and the two leaderboards, best score and the new mode's best score, through Social.
/// </summary>
public class GameCenterManager
{
    public const string BEST_SCORE_BOARD = "best_score";
    public const string NEW_MODE_BOARD = "new_mode_best_score";

    private static GameCenterManager _Ins;
    public static GameCenterManager Ins
    {
        get { return _Ins ?? (_Ins = new GameCenterManager()); }
    }

    private GameCenterManager() { }

    public void Init()
    {
        Social.localUser.Authenticate((bool success) => {
            Debug.Log("leaderboard sign-in: " + success);
        });
    }

    public void ReportScore(int score)
    {
        Social.ReportScore(score, BEST_SCORE_BOARD, (bool success) => { });
    }

    public void ReportNewModeScore(int score)
    {
        Social.ReportScore(score, NEW_MODE_BOARD, (bool success) => { });
    }

    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }
}
