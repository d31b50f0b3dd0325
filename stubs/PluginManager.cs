// Stand-in for the ad network's plug-in: no ad is fetched or shown; each request prints a line.
using UnityEngine;

public class PluginManager : MonoBehaviour {

	public static PluginManager instance;
	public string moreAppsUrl = "https://example.com/more-games";

	void Awake () {
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowAds (int sceneID) { Debug.Log ("ad for scene " + sceneID); }
	public void ShowRewardVideo () { Debug.Log ("reward video"); }
	public void RequestBanner () { Debug.Log ("banner"); }
}
