/*
 * Moves a train along a splineMove path from force and stop buttons. It reacts to two trigger
 * tags. Reaching end removes the mover and later brings in the parked stage. Reaching park removes
 * the mover, reports a completed task and shows a timed message and a second worker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SWS;
public class Force_Train : MonoBehaviour {

	public GameObject btn_1;
	public GameObject btn_2;

	public GameObject parked;
	public GameObject worker;
	public GameObject worker_2;

	public GameObject Text;

	void Start () {
		
	}

	void Update () {

	}


	/// <summary>
	/// The component is enabled before Resume so a disabled mover starts running.
	/// </summary>
	public void force(){
		this.gameObject.GetComponent<splineMove> ().enabled = true;
		this.gameObject.GetComponent<splineMove> ().Resume ();

	}
	public void stop(){
		this.gameObject.GetComponent<splineMove> ().Pause (0);
	}

	void OnTriggerEnter (Collider col){
		if (col.gameObject.CompareTag ("end")) {
			btn_1.SetActive (false);
			this.gameObject.GetComponent<splineMove> ().Pause (0);

			// Once the mover is destroyed, force and stop find no splineMove to drive.
			Destroy (this.gameObject.GetComponent<splineMove> ());

			StartCoroutine (end_scene());
		}
		if (col.gameObject.CompareTag ("park")) {
			btn_2.SetActive (false);
			this.gameObject.GetComponent<splineMove> ().Pause (0);

			Destroy (this.gameObject.GetComponent<splineMove> ());
			StartCoroutine (show_text ());
			StartCoroutine (park_task ());

		}

	}
	/// <summary>
	/// The worker appears after 1 second, and btn_2 and the parked object after 26 more.
	/// </summary>
	IEnumerator end_scene(){
		yield return new WaitForSeconds (1.0f);
		worker.SetActive (true);

		yield return new WaitForSeconds (26f);
		btn_2.SetActive (true);

		parked.SetActive (true);
		worker.SetActive (true);
	}

	/// <summary>
	/// Reports the task 0.5 seconds after parking, then shows worker_2 a second later.
	/// </summary>
	IEnumerator park_task(){
		yield return new WaitForSeconds (0.5f);
		GameManager.Instance.TaskComplete ();
		yield return new WaitForSeconds (1.0f);

		worker_2.SetActive (true);
	}
	IEnumerator show_text(){
		Text.SetActive (true);
		yield return new WaitForSeconds (5.0f);
		Text.SetActive (false);
	}

}
