/*
 * Signs in to Google Play Games and wraps its leaderboard calls. Awake activates the platform as
 * Social.Active. Start then waits 2 seconds and signs in only when the network is reachable. The
 * leaderboard and sign-out methods cast Social.Active to PlayGamesPlatform, so they depend on that
 * activation. Two more methods load scenes by build index.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;


public class LeaderBoardScript : MonoBehaviour {

    public string leaderboard;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(2f);
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            LogIn();
        }

    }

    void Awake () {
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate ();


    }

    public void LogIn(){
        Social.localUser.Authenticate ((bool success) => {

            if(success){
                Debug.Log ("Login Sucess");
            }
            else{
                Debug.Log ("Login failed");
            }

        });

    }

    public void OnShowLeaderBoard()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
        }
    }

    /// <summary>
    /// Reports the fixed score 100, only when online and already signed in; the result is just
    /// logged.
    /// </summary>
    public void OnAddScoreToLeaderBorad(){
        if (Application.internetReachability != NetworkReachability.NotReachable && Social.localUser.authenticated)
        {
            Social.ReportScore (100, leaderboard, (bool success) => {
                if (success) {
                    Debug.Log("Update Score Success");
                }
                else{
                    Debug.Log("Update Score Fail");
                }
            });

        }

    }

    public void OnLogOut(){
        (( PlayGamesPlatform)Social.Active).SignOut ();
    }

	public void OnNextScene(){
		// Build index 1; OnNotificationScene loads index 3.
		Application.LoadLevel (1);
	}

    public void OnNotificationScene()
    {
        Application.LoadLevel(3);
    }
}
