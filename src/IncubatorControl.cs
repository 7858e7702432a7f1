/*
 * Counts a timer down each frame, stopping at zero, and loads or saves it under TimeLeft.
 */
using UnityEngine;

public class IncubatorControl : MonoBehaviour {

	public float timeLeft;

	void Start () {
		timeLeft = PlayerPrefs.GetFloat("TimeLeft",timeLeft);
	}

	void Update () {
		timeLeft = Mathf.Max(timeLeft - Time.deltaTime,0);
	}
	public void SavedTimeLeft()
	{
		PlayerPrefs.SetFloat("TimeLeft",timeLeft);
	}
}
