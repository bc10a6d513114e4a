using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager Instance;
	public int CurrentLevel;
	public int Tasks;
	public int Completed;
	public GameObject LevelComplete;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Counts a finished task. Once the level's Tasks are done the level-complete object shows;
	/// later reports only keep it shown.
	/// </summary>
	public void TaskComplete () {
		Completed++;
		if (Completed >= Tasks) {
			LevelComplete.SetActive (true);
		}
	}
}
