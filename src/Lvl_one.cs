/*
 * Plays the level one intro once at scene start: a cutscene camera and two speech objects are
 * shown in turn. Then the map, the GameTutorial component on can and the vehicle controls are
 * handed to the player.
 */
using UnityEngine;
using System.Collections;

public class Lvl_one : MonoBehaviour {
    public GameObject cam, p, p_2, talk, talk_2, can,Map,Control_rcc;
	// Use this for initialization
	void Start () {
		if(GameManager.Instance.CurrentLevel == 1) {
			StartCoroutine (wait ());
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// The steps take 0.5 + 4 + 1 + 4 + 0.5 = 10 seconds, and the map stays hidden for all of that
	/// time.
	/// </summary>
	IEnumerator wait() {
		cam.SetActive (true); p.SetActive (true); p_2.SetActive (true); Map.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		talk.SetActive (true);
		yield return new WaitForSeconds (4.0f);
		talk.SetActive (false);
		yield return new WaitForSeconds (1f);
		talk_2.SetActive (true);
		yield return new WaitForSeconds (4.0f);
		talk_2.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		Map.SetActive (true);
		cam.SetActive (false);
		can.GetComponent<GameTutorial> ().enabled = true;
		Control_rcc.SetActive (true);
	}
}
