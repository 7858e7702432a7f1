/*
 * Answers the Escape key with a rating prompt or an exit confirmation and handles both panels'
 * buttons. Random.Range with ints excludes its maximum, so randomRate is 1 to 4 and a player who
 * has not rated sees the rate panel about one time in four. A yes is kept in the PlayerPrefs key
 * Rated, so the prompt never returns.
 */
using UnityEngine;

public class RateAndExit : MonoBehaviour {
	int randomRate;
	bool rated;
	public GameObject panelExit,panelRate;
	ManagerGame managerGame;
	IncubatorControl incubatorControlScript;
	// Use this for initialization
	void Start () {
		managerGame = GameObject.FindGameObjectWithTag("Code").GetComponent<ManagerGame>();
		incubatorControlScript = GameObject.FindGameObjectWithTag("Code").GetComponent<IncubatorControl>();
		panelExit.SetActive(false);
		panelRate.SetActive(false);
		randomRate = Random.Range(1,5);
		if(PlayerPrefs.GetString("Rated") == "Yes")
		{
			rated = true;
		}
		else
		{
			rated = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape))
		{
			if(!rated & randomRate == 1)
			{
				panelRate.SetActive(true);
			}
			else
			{
				panelExit.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Cancelling saves the incubator time and rolls randomRate again, so the next Escape may show
	/// the rate panel.
	/// </summary>
	public void Exit(bool userExit)
	{
		if(userExit)
		{
			managerGame.menuEggs.GetComponent<AudioSource>().Play();
			PlayerPrefs.SetString("TimeInGame",managerGame.totalTimeGame);
			Application.Quit();
		}
		else
		{
			managerGame.menuEggs.GetComponent<AudioSource>().Play();
			incubatorControlScript.SavedTimeLeft();
			panelExit.SetActive(false);
			randomRate = Random.Range(1,5);
		}
	}
	public void Rate(bool userRate)
	{
		if(userRate)
		{
			managerGame.menuEggs.GetComponent<AudioSource>().Play();
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.pocketdino");
			rated = true;
			PlayerPrefs.SetString("Rated","Yes");
			panelRate.SetActive(false);
		}
		else
		{
			// Declining to rate falls through to the exit confirmation.
			managerGame.menuEggs.GetComponent<AudioSource>().Play();
			panelRate.SetActive(false);
			panelExit.SetActive(true);
		}
	}
}
