// Stand-in for the leaderboard sign-in plug-in: no player can sign in here.
using UnityEngine;

public class KTGameCenter : MonoBehaviour {

	public void ShowLeaderboard (string leaderboardID) { Debug.Log ("leaderboard: no player is signed in"); }
}
