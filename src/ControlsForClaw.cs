/*
 * Drives a crane arm and its two claw halves from two UI sliders, where 0.5 is neutral and each
 * side of it picks a target angle. Each frame Update runs the arm step and then both claw steps.
 * The claw steps split control by the claw slider: the arm slider steers the halves only while the
 * claw slider is exactly 0.5, and any other claw value takes over. Every rotation eases toward its
 * target with Slerp rather than snapping.
 */
using UnityEngine;
using UnityEngine.UI;
public class ControlsForClaw : MonoBehaviour {

	public Slider craneArmA;
	public Slider craneClaw;

    public GameObject CraneArmA;
    public GameObject CraneClawA;
    public GameObject CraneClawB;
    void Start() {

	}

	 /// <summary>
	 /// The two claw methods cannot both act in one frame, since one needs the claw slider equal to
	 /// 0.5 and the other needs it above or below 0.5.
	 /// </summary>
	 void Update (){
		ArmMovement_1 ();
        ClawMovement();
        ClawMovement_new();
    }

	/// <summary>
	/// With both sliders at 0.5 no movement method matches, so every part holds its current pose.
	/// </summary>
	public void Reset(){
		craneArmA.value = 0.5f;
        craneClaw.value = 0.5f;
    }

	/// <summary>
	/// A factor of Time.deltaTime * 2 moves about 3% of the remaining angle per frame at 60 fps, so
	/// the arm slows as it nears -18 or 15 degrees; at exactly 0.5 it stays put.
	/// </summary>
	public void ArmMovement_1(){
		if (craneArmA.value > 0.5f) {
            CraneArmA.transform.localRotation = Quaternion.Slerp(CraneArmA.transform.localRotation, Quaternion.Euler(-18f, 0, 0), Time.deltaTime * 2f);
        }

		if (craneArmA.value < 0.5f) {
            CraneArmA.transform.localRotation = Quaternion.Slerp(CraneArmA.transform.localRotation, Quaternion.Euler(15f, 0, 0), Time.deltaTime* 2f);
        }
	}

    public void ClawMovement()
    {
        // The halves follow the arm only while the claw slider is centred, so they never fight it.
        if (craneArmA.value < 0.5f && craneClaw.value == 0.5f)
        {
            CraneClawA.transform.localRotation = Quaternion.Slerp(CraneClawA.transform.localRotation, Quaternion.Euler(30f, 0, 0), Time.deltaTime * 10f);
            CraneClawB.transform.localRotation = Quaternion.Slerp(CraneClawB.transform.localRotation, Quaternion.Euler(-30f, 0, 0), Time.deltaTime * 10f);
        }

        if (craneArmA.value > 0.5f && craneClaw.value == 0.5f)
        {
            CraneClawA.transform.localRotation = Quaternion.Slerp(CraneClawA.transform.localRotation, Quaternion.Euler(-20f, 0, 0), Time.deltaTime * 10f);
            CraneClawB.transform.localRotation = Quaternion.Slerp(CraneClawB.transform.localRotation, Quaternion.Euler(20f, 0, 0), Time.deltaTime * 10f);
        }
    }


    /// <summary>
    /// Above 0.5 the halves turn to 30 and -30 degrees, below 0.5 to -20 and 20, the same poses
    /// ClawMovement gives for the arm slider.
    /// </summary>
    public void ClawMovement_new()
    {
        if (craneClaw.value > 0.5f)
        {
            CraneClawA.transform.localRotation = Quaternion.Slerp(CraneClawA.transform.localRotation, Quaternion.Euler(30f, 0, 0), Time.deltaTime * 10f);
            CraneClawB.transform.localRotation = Quaternion.Slerp(CraneClawB.transform.localRotation, Quaternion.Euler(-30f, 0, 0), Time.deltaTime * 10f);
        }

        if (craneClaw.value < 0.5f)
        {
            CraneClawA.transform.localRotation = Quaternion.Slerp(CraneClawA.transform.localRotation, Quaternion.Euler(-20f, 0, 0), Time.deltaTime * 10f);
            CraneClawB.transform.localRotation = Quaternion.Slerp(CraneClawB.transform.localRotation, Quaternion.Euler(20f, 0, 0), Time.deltaTime * 10f);
        }
    }
}
