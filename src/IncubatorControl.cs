using UnityEngine;

public class IncubatorControl : MonoBehaviour {

	public float timeLeft;

	// Use this for initialization
	void Start () {
		timeLeft = PlayerPrefs.GetFloat("TimeLeft",timeLeft);
	}

	// Update is called once per frame
	void Update () {
		timeLeft = Mathf.Max(timeLeft - Time.deltaTime,0);
	}
	public void SavedTimeLeft()
	{
		PlayerPrefs.SetFloat("TimeLeft",timeLeft);
	}
}
