/*
 * Moves this object along a spline with its animation. force resumes the spline mover and the
 * Animator together, and stop pauses both. OnTriggerEnter shows p2-tagged meshes as they are
 * reached. A park-tagged trigger sets the spline speed to 0, locks btn, stops the animation and
 * reports the task.
 */
using UnityEngine;
using UnityEngine.UI;

public class Paint_Station : MonoBehaviour {
    Collider temp;
    public Button btn;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void force() {
        gameObject.GetComponent<SWS.splineMove>().enabled = true;
        gameObject.GetComponent<SWS.splineMove>().Resume();
        gameObject.GetComponent<Animator>().enabled = true;

    }
    public void stop() {
        gameObject.GetComponent<SWS.splineMove>().Pause(0);
        gameObject.GetComponent<Animator>().enabled = false;
    }
    private void OnTriggerEnter(Collider col) {
        if(col.gameObject.CompareTag("p2")) {
            temp = col;
            col.gameObject.GetComponent<MeshRenderer>().enabled=true;
    }
        if(col.gameObject.CompareTag("park")) {
            gameObject.GetComponent<SWS.splineMove>().ChangeSpeed(0);
            btn.interactable = false;
            gameObject.GetComponent<Animator>().enabled = false;
            GameManager.Instance.TaskComplete();
        }
    }
}
