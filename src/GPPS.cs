/*
 * Totals the per-level high scores saved in PlayerPrefs and reports that total, plus the number of
 * levels reached, to two Google Play leaderboards. Start wires the leaderboard button to
 * Show_LeaderBoard_SignIn, which submits both values and then opens the leaderboard UI. LDConect
 * submits the same values without showing anything. When Google Play is not connected, either
 * method only starts a connection and submits nothing, so it must be called again after
 * connecting.
 */
using UnityEngine;
using UnityEngine.UI;

public class GPPS : MonoBehaviour {
    public Button btn_LeaderBoard;
    private long TotalHighScore;
    private int levels;

    // Use this for initialization
    void Start () {
        btn_LeaderBoard.onClick.AddListener(delegate{ Show_LeaderBoard_SignIn(); });
    }

    // Update is called once per frame
    void Update () {

    }
    public void Show_LeaderBoard_SignIn(){
        TotalHighScore = 0;
        SoundManager.Sound.Sound_ClickButton();
        // The inclusive bound reads keys HighScore_1 through HighScore_(TotalLevelDone+1). With
        // TotalLevelDone 2 it sums HighScore_1, _2 and _3, and keys never saved add 0.
        for (int i = 0; i <= PlayerPrefs.GetInt("TotalLevelDone"); i++){
            TotalHighScore +=  PlayerPrefs.GetInt("HighScore_" + (i+1).ToString());
        }
        // The level count is TotalLevelDone plus one, capped at 32: 5 gives 6, and 40 gives 32.
        if(PlayerPrefs.GetInt("TotalLevelDone") >=32){
            levels = 32;
        }else{
              levels  = PlayerPrefs.GetInt("TotalLevelDone") +1;
        }
        if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.SubmitScoreById ("LEADERBOARD_ID_TOTAL_HIGHSCORE", TotalHighScore);
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.SubmitScoreById("LEADERBOARD_ID_LEVEL", levels);
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
        } else {
            SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.Connect (); 
        }
    }
    public void showLeaderBoad(){
        SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
    }
    public void LDConect() {
        TotalHighScore = 0;
        SoundManager.Sound.Sound_ClickButton();
        for (int i = 0; i <= PlayerPrefs.GetInt("TotalLevelDone"); i++){
            TotalHighScore +=  PlayerPrefs.GetInt("HighScore_" + (i+1).ToString());
        }
        if(PlayerPrefs.GetInt("TotalLevelDone") >=32){
            levels = 32;
        }else{
              levels  = PlayerPrefs.GetInt("TotalLevelDone") +1;
        }
        if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.SubmitScoreById ("LEADERBOARD_ID_TOTAL_HIGHSCORE", TotalHighScore);
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.SubmitScoreById("LEADERBOARD_ID_LEVEL", levels);
        } else {
            SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.Connect (); 
        }
    }
}
