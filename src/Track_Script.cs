/*
 * Reacts to tagged triggers this object enters. lvl4, lvl5 and lvl6 reveal and animate the trigger
 * object or its first child, and end freezes this object's physics and reports the task.
 */
using UnityEngine;

public class Track_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    private void OnTriggerEnter(Collider col) {
        if(col.gameObject.CompareTag("lvl4")) {
            col.gameObject.GetComponent<Animator>().enabled = true;
            col.gameObject.GetComponent<MeshRenderer>().enabled = true;           
        }
        if(col.gameObject.CompareTag("lvl5")) {
            col.gameObject.GetComponent<MeshRenderer>().enabled = false;
            col.gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
            col.gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = true;
        }
        if(col.gameObject.CompareTag("lvl6")) {
            col.gameObject.GetComponent<MeshRenderer>().enabled = false;
            // The child is activated first, since its renderer and Animator have no effect while
            // its GameObject is inactive.
            col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            col.gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
            col.gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = true;
        }
        if(col.gameObject.CompareTag("end")) {
            // Kinematic stops the rigidbody from being moved by physics, which halts this object
            // at the end zone.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            GameManager.Instance.TaskComplete();
        }
    }
}
