/*
 * Reads GameManager.Instance.CurrentLevel once in Start and switches on the vehicle, buttons,
 * cameras and helper objects for that level, from 1 to 10. Besides turning cam_RCC off in levels
 * 2, 3, 8 and 9, it only activates objects. Everything else keeps the active state set in the
 * scene, and a level outside 1–10 changes nothing here.
 */
using UnityEngine;
using SWS;
public class Handling_Parts : MonoBehaviour {

	[Header("Vehicle Data")]
	public GameObject truck;
	public GameObject buldozer;
	public GameObject crane;
	public GameObject train;
	public GameObject maker;

	public GameObject Truck_model;
	public GameObject Excavator;

	[Header("Buttons Data")]
	public GameObject speed_btn;
	public GameObject reduce_btn;
	public GameObject Paint_btn;
	public GameObject Force_btn;

	[Header("Camera Data")]
	public GameObject cam_RCC;
	public GameObject Paint_cam;
	/// <summary>
	/// Separate from the lowercase train field; level 8 activates both.
	/// </summary>
	public GameObject Train;
	public GameObject Force_cam;

	[Header("Other Parts Data")]
	public GameObject Rail;
	public GameObject control_Rcc;
	public GameObject Map;
	public GameObject pad;
	void Start () {
		if (GameManager.Instance.CurrentLevel == 1)
		{
			Truck_model.SetActive (true);
			pad.SetActive (true);
			Map.SetActive (true);
			Force_btn.SetActive (true);
		}

		if (GameManager.Instance.CurrentLevel == 2)
		{
			Paint_btn.SetActive (true);
			Paint_cam.SetActive (true);
			cam_RCC.SetActive (false);
		}
		if (GameManager.Instance.CurrentLevel == 3)
		{
			cam_RCC.SetActive (false);
			Map.SetActive (true);
		}
		if (GameManager.Instance.CurrentLevel == 4)
		{
			// Levels 4, 5 and 6 share rail, RCC controls, pad and map and differ only in the
			// vehicle they enable.
			truck.SetActive(true);
			Rail.SetActive(true);
			control_Rcc.SetActive(true);
			pad.SetActive (true);
			Map.SetActive (true);
		}
		if (GameManager.Instance.CurrentLevel == 5)
		{
			buldozer.SetActive(true);
			Rail.SetActive(true);
			control_Rcc.SetActive(true);
			pad.SetActive (true);
			Map.SetActive (true);
		}

		if (GameManager.Instance.CurrentLevel == 6)
		{
			maker.SetActive(true);
			Rail.SetActive(true);
			control_Rcc.SetActive(true);
			pad.SetActive (true);
			Map.SetActive (true);
		}

		if (GameManager.Instance.CurrentLevel == 7)
		{
			// Level 7 leaves out the rail.
			crane.SetActive(true);
			control_Rcc.SetActive(true);
			pad.SetActive (true);
			Map.SetActive (true);
		}

		if (GameManager.Instance.CurrentLevel == 8)
		{
			train.SetActive(true);
			speed_btn.SetActive(true);
			reduce_btn.SetActive(true);
			Train.SetActive (true);
			Map.SetActive (true);
			cam_RCC.SetActive (false);
		}

		if (GameManager.Instance.CurrentLevel == 9)
		{
			// Level 9 reuses Force_btn from level 1 but swaps the RCC camera for Force_cam.
			Force_btn.SetActive (true);
			Force_cam.SetActive (true);
			cam_RCC.SetActive (false);
		}

		if (GameManager.Instance.CurrentLevel == 10)
		{
			this.Excavator.SetActive(true);
			control_Rcc.SetActive(true);
			pad.SetActive (true);
			Map.SetActive (true);
		}
	
	}

	void Update () {
	
	}
}
