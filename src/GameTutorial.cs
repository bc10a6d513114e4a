using UnityEngine;
using System.Collections;

public class GameTutorial : MonoBehaviour {
	public GameObject[] hints;

	/// <summary>
	/// Starts once Lvl_one enables it, and shows the hints in turn for four seconds each.
	/// </summary>
	IEnumerator Start () {
		foreach (GameObject hint in hints) {
			hint.SetActive (true);
			yield return new WaitForSeconds (4f);
			hint.SetActive (false);
		}
	}
}
