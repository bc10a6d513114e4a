/*
 * Runs a helicopter hook-and-drop sequence. Touching the hook trigger fades the screen and hides
 * the hook's map icon. It untags the hook, reports a task, and then swaps the station for
 * station_test. Touching park detaches the hook and sets parked. While parked is set, glide
 * coroutines lerp each child of station_test toward the matching Station_Org child, then report a
 * second task and hide the helicopter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class Heli_Col : MonoBehaviour
{
    Collider hook;
    [Header("Heli Data")]
    public List<Transform> Data;
    public GameObject Station;
    public GameObject Station_Org;
    public GameObject arrow;
    public GameObject Heli;
    public GameObject Dust;

    public GameObject station_test;


    bool parked;
    void Start()
    {
        // The loop counts Station's children but adds Station_Org's, so the two stations need the
        // same number of children.
        for (int i = 0; i < Station.transform.childCount; i++)
        {
            Data.Add(Station_Org.transform.GetChild(i));
        }
        StartCoroutine(dust());
    }

    void Update()
    {
        // A new glide starts every frame, and it does nothing unless the park trigger has set parked.
        move();
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("hook"))
        {
            Fader.Instance.FadeIn(1f);
            StartCoroutine(fades());
            col.gameObject.transform.GetChild(0).GetComponent<bl_MiniMapItem>().HideItem();
            hook = col;
            arrow.SetActive(false);
            // Untagging stops the same hook from triggering this branch again.
            hook.tag = "Untagged";
            GameManager.Instance.TaskComplete();
        }
        if (col.gameObject.CompareTag("park"))
        {
            // hook is set by an earlier hook contact, so park is expected only after it.
            hook.gameObject.transform.parent = null;
            col.gameObject.GetComponent<MeshRenderer>().enabled = false;
            col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            parked = true;
            StartCoroutine(glide());
        }
    }
    IEnumerator fades()
    {
        yield return new WaitForSeconds(2f);

        Fader.Instance.FadeOut(1f);
        station_test.SetActive(true);
        Station.SetActive(false);
    }

    void move()
    {
        StartCoroutine(glide());
    }

    /// <summary>
    /// Each coroutine started while parked is true waits 0.5 seconds and moves each child one
    /// Time.deltaTime step toward its target. After another 4.5 seconds it reports a task and hides
    /// Heli. Repeated starts over those frames build up the gradual glide.
    /// </summary>
    IEnumerator glide()
    {
        if (parked == true)
        {
            yield return new WaitForSeconds(0.5f);
            for (int i = 0; i < Station_Org.transform.childCount; i++)
            {
                station_test.transform.GetChild(i).position = Vector3.Lerp(station_test.transform.GetChild(i).position, Data[i].position, Time.deltaTime);
                station_test.transform.GetChild(i).rotation = Quaternion.Lerp(station_test.transform.GetChild(i).rotation, Data[i].rotation, Time.deltaTime);
                station_test.transform.GetChild(i).localScale = Vector3.Lerp(station_test.transform.GetChild(i).localScale, Data[i].localScale, Time.deltaTime);
            }

            yield return new WaitForSeconds(4.5f);
            GameManager.Instance.TaskComplete();
            Heli.SetActive(false);
        }
        // Clearing parked here stops later frames from starting more active glides.
        parked = false;
    }

    /// <summary>
    /// Hides the dust effect 8 seconds after start.
    /// </summary>
    IEnumerator dust()
    {
        yield return new WaitForSeconds(8f);

        Dust.SetActive(false);
    }
}
