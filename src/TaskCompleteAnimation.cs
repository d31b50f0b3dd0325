using UnityEngine;

public class TaskCompleteAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Ends the level as complete through GamePlayUi, the same path as the other win checks.
	/// </summary>
	public void TaskCompleted()
	{
		FindObjectOfType<GamePlayUi> ().LevelComplete ();
	}
}
