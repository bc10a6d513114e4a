using UnityEngine;
using System.Collections;

public class Fader : MonoBehaviour {
	public static Fader Instance;
	public CanvasGroup cover;

	void Awake () {
		Instance = this;
	}

	public void FadeIn (float time) {
		StartCoroutine (fade (1, time));
	}

	public void FadeOut (float time) {
		StartCoroutine (fade (0, time));
	}

	/// <summary>
	/// Moves the full-screen cover's alpha evenly to the target over the given seconds.
	/// </summary>
	IEnumerator fade (float target, float time) {
		float from = cover.alpha;
		for (float t = 0; t < time; t += Time.deltaTime) {
			cover.alpha = from + (target - from) * t / time;
			yield return null;
		}
		cover.alpha = target;
	}
}
