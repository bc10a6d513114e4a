/*
 * Runs a claw that picks up three tagged track pieces and sets them down one after another.
 * OnTriggerEnter parents the piece to the claw and starts the release coroutine for its tag. After
 * two seconds the coroutine detaches the piece, untags it and sets its glide flag, which
 * Lerp_track reads every frame to ease the matching track object onto its stored target. Each
 * later release clears the previous piece's flag, and the third release reports the task.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class Track_broke : MonoBehaviour {
    Collider piece;
    public Slider arm;
    public Slider claw;
    public GameObject xca;
    /// <summary>
    /// Targets are in fixed order: indexes 0, 1 and 2 belong to track_1, track_2 and track_3, as
    /// filled by Start.
    /// </summary>
    public List<Transform> t1;
    public GameObject track_1, track_1_org, track_2, track_2_org, track_3, track_3_org;
    bool glide_1, glide_2,glide_3;
    // Use this for initialization
    void Start () {
        t1.Add(track_1_org.transform);
        t1.Add(track_2_org.transform);
        t1.Add(track_3_org.transform);
    }
	
	// Update is called once per frame
	void Update () {
	    Lerp_track();
    }
    /// <summary>
    /// The piece is parented so it rides with the claw, and kept in piece so the coroutine can untag it
    /// after release and stop it from triggering a pickup again.
    /// </summary>
    private void OnTriggerEnter(Collider col) {
        if (col.gameObject.CompareTag("end")) {
            col.gameObject.transform.parent = gameObject.transform;
            col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            piece = col;
            StartCoroutine(release_1());
        }
        if(col.gameObject.CompareTag("p1")) {
            col.gameObject.transform.parent = gameObject.transform;
            col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            piece = col;
            StartCoroutine(release_2());
        }
        if(col.gameObject.CompareTag("p2")) {
            col.gameObject.transform.parent = gameObject.transform;
            col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            piece = col;
            StartCoroutine(release_3());
        }
    }
    public void Lerp_track() {
        if(glide_1 == true ) {
            // Each frame closes a fraction Time.deltaTime * 5 of the gap, for example 0.1 at 50
            // fps, so the piece slows as it nears the target.
            track_1.transform.position = Vector3.Lerp(track_1.transform.position, t1[0].position, Time.deltaTime * 5);
            track_1.transform.rotation = Quaternion.Lerp(track_1.transform.rotation, t1[0].rotation, Time.deltaTime * 5);
            track_1.transform.localScale = Vector3.Lerp(track_1.transform.localScale, t1[0].localScale, Time.deltaTime * 5);            
        }
        if(glide_2 == true) {
            track_2.transform.position = Vector3.Lerp(track_2.transform.position, t1[1].position, Time.deltaTime * 5);
            track_2.transform.rotation = Quaternion.Lerp(track_2.transform.rotation, t1[1].rotation, Time.deltaTime * 5);
            track_2.transform.localScale = Vector3.Lerp(track_2.transform.localScale, t1[1].localScale, Time.deltaTime * 5);
        }
        if(glide_3 == true) {
            track_3.transform.position = Vector3.Lerp(track_3.transform.position, t1[2].position, Time.deltaTime * 5);
            track_3.transform.rotation = Quaternion.Lerp(track_3.transform.rotation, t1[2].rotation, Time.deltaTime * 5);
            track_3.transform.localScale = Vector3.Lerp(track_3.transform.localScale, t1[2].localScale, Time.deltaTime * 5);
        }
    }

    IEnumerator release_1() {
        // arm and claw are set to 1 and not reset in this class. piece is read after the wait, so
        // a second pickup within those two seconds replaces the piece this coroutine untags.
        arm.value = 1;
        yield return new WaitForSeconds(1.0f);
        yield return new WaitForSeconds(1.0f);
        // DetachChildren drops everything parented to the claw, not only piece.
        gameObject.transform.DetachChildren();
        piece.tag = "Untagged";
        glide_1 = true;
        claw.value = 1;
        yield return new WaitForSeconds(2f);
        // Two seconds after the claw value is set, xca's rigidbody goes back under physics.
        xca.GetComponent<Rigidbody>().isKinematic = false;       
    }
    IEnumerator release_2() {
        arm.value = 1;
        yield return new WaitForSeconds(1.0f);
        yield return new WaitForSeconds(1.0f);
        gameObject.transform.DetachChildren();
        piece.tag = "Untagged";
        glide_2 = true;
        // Clearing glide_1 leaves track_1 wherever its glide has reached.
        glide_1 = false;
        claw.value = 1;
        yield return new WaitForSeconds(2f);
        xca.GetComponent<Rigidbody>().isKinematic = false;        
    }
    IEnumerator release_3() {
        arm.value = 1;
        yield return new WaitForSeconds(1.0f);
        yield return new WaitForSeconds(1.0f);
        gameObject.transform.DetachChildren();
        piece.tag = "Untagged";
        glide_3 = true;
        GameManager.Instance.TaskComplete();
        glide_2 = false;
        claw.value = 1;
        yield return new WaitForSeconds(2f);
        xca.GetComponent<Rigidbody>().isKinematic = false;        
    }
    
}
