/*
 * When this body enters a collider tagged park, it freezes its physics and zeroes the arm slider.
 */
using UnityEngine;
using UnityEngine.UI;
public class Excavator : MonoBehaviour {
	public Slider arm;

	void Start () {
	
	}

	void Update () {
	
	}

	void OnTriggerEnter (Collider col){

		if (col.gameObject.CompareTag ("park")) {
			this.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			arm.value = 0;
		}
	
	}

}
