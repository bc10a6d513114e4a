/*
 * Stops a spline-walking character at a work-tagged trigger, freezes its physics, plays its move
 * animation state and reports the task five seconds later.
 */
using UnityEngine;
using System.Collections;

public class worker : MonoBehaviour {
    Animator anim;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    private void OnTriggerEnter(Collider col) {
        if (col.gameObject.CompareTag("work"))
        {
            gameObject.GetComponent<SWS.splineMove>().Pause(0);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            anim.Play("move");
            // The report depends on this coroutine, so deactivating the object during those five
            // seconds stops it.
            StartCoroutine(wait());
        }
    }
    IEnumerator wait() {
        yield return new WaitForSeconds(5f);
        GameManager.Instance.TaskComplete();
    }
}
