using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Train_Handling : MonoBehaviour {
    [Header("Train Data")]
    public GameObject cam, cam_2;
    public Slider slide;
    public GameObject Speed_btn;
    [Header("Station-1 Data")]
    public GameObject female, worker;
    [Header("Station-1 Data")]
    public GameObject female_2, man_2;
    float num = 0.5f,x=2;
    
	/// <summary>
	/// Each press adds 0.1 to the slider. While the slider is within 0.1 to 1, the speed is set to
	/// num and num then rises by 0.5. The first press gives 0.5 and the tenth gives 5.
	/// </summary>
	public void Speeder() {
        slide.value += 0.1f;
        if(slide.value >= 0.1f && slide.value<= 1) {
            gameObject.GetComponent<SWS.splineMove>().ChangeSpeed(num);
            num += 0.5f;
            if (num == 11)
            {
                num = 10;
            }
        }
    }
    /// <summary>
    /// Steps the speed back by 0.5 per press; num stays one step above it, as after Speeder. At
    /// slider 0 the speed resets to 0 and num to 0.5, so the next Speeder press gives 0.5 again.
    /// </summary>
    public void Reduce() {
        slide.value -= 0.1f;
        num -= 0.5f;
        gameObject.GetComponent<SWS.splineMove>().ChangeSpeed(num - 0.5f);
        if(slide.value < 0.05f) {
            num = 0.5f;
            gameObject.GetComponent<SWS.splineMove>().ChangeSpeed(0);
        } 
    }
    private void OnTriggerEnter(Collider col) {
        if(col.gameObject.CompareTag("park")) {
            col.gameObject.GetComponent<MeshRenderer>().enabled = false;
            Speed_btn.GetComponent<Button>().interactable = false;            
            // The 7 second pause covers station_scene(), which runs 1 + 0.1 + 5.5 = 6.6 seconds.
            gameObject.GetComponent<SWS.splineMove>().Pause(7f);
            col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            StartCoroutine(station_scene());
           
        }
        if(col.gameObject.CompareTag("end")) {
            gameObject.GetComponent<SWS.splineMove>().ChangeSpeed(0);
            slide.value = 0; num = 0.5f;
            col.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            Speed_btn.GetComponent<Button>().interactable = false;          
            StartCoroutine(end_scene());
        }
    }
    IEnumerator station_scene() {
        yield return new WaitForSeconds(1f);
        female.SetActive(true); worker.SetActive(true);        
        yield return new WaitForSeconds(0.1f);
        cam.SetActive(true);
        yield return new WaitForSeconds(5.5f);
        female.SetActive(false); worker.SetActive(false);
        // After the scene the train stays at speed 0, with the slider back at 0, until the player
        // raises it with the re-enabled button.
        gameObject.GetComponent<SWS.splineMove>().ChangeSpeed(0);
        slide.value = 0; num = 0.5f;
        Speed_btn.GetComponent<Button>().interactable =true;
        cam.SetActive(false);
        GameManager.Instance.TaskComplete();
    }
    IEnumerator end_scene() {
        gameObject.GetComponent<SWS.splineMove>().Pause(10);
        yield return new WaitForSeconds(1f);
        female_2.SetActive(true); man_2.SetActive(true);        
        cam_2.SetActive(true);
        yield return new WaitForSeconds(5f);
        female_2.SetActive(false); man_2.SetActive(false);        
        cam_2.SetActive(false);
        GameManager.Instance.TaskComplete();
    }
}
