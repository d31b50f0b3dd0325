/*
 * Unlocks level buttons on the level select screen and starts the chosen level. Start makes the
 * buttons named Level_1 up to Level_N interactable, where N is the LevelInfo preference.
 * Level_Selection stores the choice in LevelSelected, which the gameplay scripts read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelSelectionManager : MonoBehaviour {

	public Image loadingImage;

	// Use this for initialization
	void Start () {


		// With LevelInfo at 3, buttons Level_1, Level_2 and Level_3 are enabled.
		for(int i = 1; i <= PlayerPrefs.GetInt("LevelInfo");++i){
			GameObject.Find("Level_"+i).GetComponent<Button>().interactable =  true;
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Level_Selection(int Level)
	{
		PlayerPrefs.SetInt ("LevelSelected", Level);
		SceneManager.LoadScene("GamePlay");
		loadingImage.gameObject.SetActive (true);
		SoundManager.instance.OnButtonPressedSound ();
	}

	public void BackPressed()
	{
		SceneManager.LoadScene("MainMenu");
		loadingImage.gameObject.SetActive (true);
		SoundManager.instance.OnButtonPressedSound ();
	}
}
