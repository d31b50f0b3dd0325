using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AdsManager : MonoBehaviour
{
    public static AdsManager instance = null;      //Allows other scripts to call functions from AdsManager.             

    //Awake is always called before any Start functions
    void Awake()
    {
        //Check if instance already exists
        if (instance == null)
        {
            //if not, set instance to this
            instance = this;

            // Ads are turned on only when no choice is saved yet, so a stored 0 is never reset on
            // later launches.
            if (!PlayerPrefs.HasKey("showAds"))
            {
                PlayerPrefs.SetInt("showAds", 1);
            }

            //Sets this to not be destroyed when reloading scene
            DontDestroyOnLoad(gameObject);
        }

        //If instance already exists:
        else
            //Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of an AdsManager.
            Destroy(gameObject);

    }

    public void ShowThisSceneAds(int sceneID)
    {
        // A missing "canHitApi" key reads as 0, so scene ads show unless that key has been set to
        // something other than 0.
        if(PlayerPrefs.GetInt("showAds") == 1 && PlayerPrefs.GetInt("canHitApi") == 0)
        {
            PluginManager.instance.ShowAds(sceneID);
        }
        else
        {
            Debug.Log("**Ad Calling Failed Due To Personal Reasons**");
        }
    }

    public void ShowRewardedVideo()
    {
        // Rewarded videos ignore both ad flags.
        PluginManager.instance.ShowRewardVideo();
    }

    public void ShowBanner()
    {
        // Banners check only "showAds", not "canHitApi".
        if (PlayerPrefs.GetInt("showAds") == 1) {
            PluginManager.instance.RequestBanner();
        }
    }

    public void RateUs()
    {
        string url = "https://play.google.com/store/apps/details?id=com.quarevio.block.city.parking&hl=en";
        Application.OpenURL(url);
    }

    public void MoreGames()
    {
        Application.OpenURL(PluginManager.instance.moreAppsUrl);
    }
}
