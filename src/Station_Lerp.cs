/*
 * Runs a crane's pick-and-drop task. Triggers attach tagged pieces to this object, and drop zones
 * detach them and raise a flag that the glide coroutines started from Update read. Move starts a
 * new glide_bridge and glide_stair every frame. While no flag is set, each copy ends at once; once
 * a flag is set, every frame adds another copy that runs the full timed sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Timers;

/// <summary>
/// Crane end that carries bridge and stair pieces. After a drop, glide_bridge and glide_stair ease the
/// matching pieces onto the target transforms collected in Start.
/// </summary>
public class Station_Lerp : MonoBehaviour {
    [Header("Bridge Data")]
    public List<Transform> Bridge;
    public GameObject Bridge_Area, Bridge_original,arrow_3, cam_3;
    [Header("Bridge_2 Data")]
    public List<Transform> stair_data;
    public GameObject Stair, Stair_org, Arrow_4, Cam_Rcc,cam_7;
    [Header("Canvas Data")]
    public GameObject can, Map, Controls, Rcc_cam_1;
    /// <summary>
    /// Set by the drop triggers and cleared at the end of the glides; the end of glide_bridge
    /// clears both flags.
    /// </summary>
    bool stair_dropped, test_2,bridge_dropped;
    bool flow;
    public GameObject crane;

    // Use this for initialization
    void Start () {
        // Targets are taken in child order, so child i of Bridge_original is eased toward child i
        // of Bridge_Area; the same pairing holds for Stair_org and Stair below.
        for (int i = 0; i < Bridge_Area.transform.childCount; i++)
        {
            Bridge.Add(Bridge_Area.transform.GetChild(i));
        }
        for (int i = 0; i < Stair.transform.childCount; i++)
        {
            stair_data.Add(Stair.transform.GetChild(i));
        }     
    }
	
	// Update is called once per frame
	void Update () {
        Move();        
    }
    void Move() {
        switch (GameManager.Instance.CurrentLevel) {
            // At level 7 one extra glide_bridge copy starts in the same frame as the two below.
            case 7:
                StartCoroutine(glide_bridge());
                break;
        }
        StartCoroutine(glide_bridge());
        StartCoroutine(glide_stair()); 
    }
    private void OnTriggerEnter(Collider col) {
        
        // Untagging stops the same piece from being picked up again if it re-enters; data-tagged
        // pieces keep their tag.
        if(col.gameObject.CompareTag("bridge")) {            
            col.gameObject.transform.parent = gameObject.transform;
            col.tag =("Untagged");            
            col.gameObject.transform.GetChild(0).GetComponent<bl_MiniMapItem>().HideItem();
            arrow_3.SetActive(false);
            GameManager.Instance.TaskComplete();
        }
        if (col.gameObject.CompareTag("data"))
        {
            col.gameObject.transform.parent = gameObject.transform;
            col.gameObject.transform.GetChild(0).GetComponent<bl_MiniMapItem>().HideItem();
            Arrow_4.SetActive(false);
            GameManager.Instance.TaskComplete();
        }
        if(col.gameObject.CompareTag("lvl7")) {
            col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            crane.GetComponent<Rigidbody>().isKinematic = true;
            // Releases every child of this object, including pieces attached above, while the
            // kinematic crane stays put until glide_bridge makes it dynamic again.
            gameObject.transform.DetachChildren();
            bridge_dropped = true;
            cam_3.SetActive(true);
            GameManager.Instance.TaskComplete();
        }
        if(col.gameObject.CompareTag("lvl7_2")) {
            col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            crane.GetComponent<Rigidbody>().isKinematic = true;
            gameObject.transform.DetachChildren();
            stair_dropped = true;
            cam_7.SetActive(true);
            GameManager.Instance.TaskComplete(); 
        }

    }

    IEnumerator glide_bridge() {
        if(bridge_dropped== true) {
            yield return new WaitForSeconds(0.5f);
            // Each child gets one Lerp step of fraction Time.deltaTime, about 1/60 of the
            // remaining gap at 60 fps, and then the copy waits 0.5 s; the steps from the many
            // overlapping copies add up to the visible glide.
            for (int i = 0; i < Bridge_Area.transform.childCount; i++)
            {
                Bridge_original.transform.GetChild(i).position = Vector3.Lerp(Bridge_original.transform.GetChild(i).position, Bridge[i].position, Time.deltaTime);
                Bridge_original.transform.GetChild(i).rotation = Quaternion.Lerp(Bridge_original.transform.GetChild(i).rotation, Bridge[i].rotation, Time.deltaTime);
                Bridge_original.transform.GetChild(i).localScale = Vector3.Lerp(Bridge_original.transform.GetChild(i).localScale, Bridge[i].localScale, Time.deltaTime);
                yield return new WaitForSeconds(0.5f);
            }
            // With n children, this copy ends about 0.5 + 0.5n + 4.5 + 0.35 seconds after it
            // starts, for example 8.35 s for 6 children.
            yield return new WaitForSeconds(4.0f);
            
            yield return new WaitForSeconds(0.5f);
            Arrow_4.SetActive(true);
            crane.GetComponent<Rigidbody>().isKinematic = false;
            Stair_org.SetActive(true);
            cam_3.SetActive(false);
            yield return new WaitForSeconds(0.35f);
            bridge_dropped = false;
            stair_dropped = false;
        }
    }
    IEnumerator glide_stair() {
        if(stair_dropped == true) {
            yield return new WaitForSeconds(0.5f);
            can.SetActive(false);
            Map.SetActive(false);
            Controls.SetActive(false);
            // Canvas, map and controls are hidden before the stair pieces move, and nothing in
            // this class turns them back on.
            for (int i = 0; i < Stair.transform.childCount; i++)
            {
                Stair_org.transform.GetChild(i).position = Vector3.Lerp(Stair_org.transform.GetChild(i).position, stair_data[i].position, Time.deltaTime);
                Stair_org.transform.GetChild(i).rotation = Quaternion.Lerp(Stair_org.transform.GetChild(i).rotation, stair_data[i].rotation, Time.deltaTime);
                Stair_org.transform.GetChild(i).localScale = Vector3.Lerp(Stair_org.transform.GetChild(i).localScale, stair_data[i].localScale, Time.deltaTime);
                yield return new WaitForSeconds(0.5f);
            }
            yield return new WaitForSeconds(4.0f);
            // Copies started on later frames run on for the glide; only the first one reports.
            if (stair_dropped) GameManager.Instance.TaskComplete();
            stair_dropped = false;
        }
    }    
}
