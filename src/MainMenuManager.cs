/*
 * Runs the main menu. It gives the saved progress keys their starting values, shows ads, and
 * passes each menu button on to the sound, ad, purchase, leaderboard and reward video services.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MainMenuManager : MonoBehaviour {
	public Image LoadingImage;


	// Use this for initialization
	IEnumerator Start () {

		// PlayerPrefs.GetInt returns 0 for a missing key, so on first launch level 1 becomes both
		// selected and unlocked. LevelSelectionManager unlocks buttons up to LevelInfo.
		if (PlayerPrefs.GetInt ("LevelSelected") == 0) {
			PlayerPrefs.SetInt ("LevelSelected", 1);
		}

		if (PlayerPrefs.GetInt ("LevelInfo") == 0) {
			PlayerPrefs.SetInt ("LevelInfo", 1);
		}

		AdsManager.instance.ShowThisSceneAds (1);
		// The banner is shown one second after the scene ad call.
		yield return new WaitForSeconds (1.0f);
		AdsManager.instance.ShowBanner ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void PlayButtonPressed()
	{
		
		SceneManager.LoadScene ("LevelSelection");
		LoadingImage.gameObject.SetActive (true);
		SoundManager.instance.OnButtonPressedSound ();
	}

	public void Rateus()
	{
		SoundManager.instance.OnButtonPressedSound ();
		AdsManager.instance.RateUs ();
	}

	public void MoreGames()
	{
		SoundManager.instance.OnButtonPressedSound ();
		AdsManager.instance.MoreGames ();
	}

	public void NoAds()
	{
		SoundManager.instance.OnButtonPressedSound ();
		// Buys the first entry of the non-consumable product list.
		IAPManager.instance.BuyThisProduct (IAPManager.instance.nonConsumableProduct [0]);
	}

	public void RestorePurcase()
	{
		SoundManager.instance.OnButtonPressedSound ();
		IAPManager.instance.RestorePurchases();
	}
	public void LeaderBoard()
	{
		SoundManager.instance.OnButtonPressedSound ();
		FindObjectOfType<KTGameCenter> ().ShowLeaderboard (null);
	}

	public void RewardVideo()
	{
		SoundManager.instance.OnButtonPressedSound ();
		PluginManager.instance.ShowRewardVideo ();
	}
}
