using UnityEngine;
using UnityEngine.UI;

public class ManagerGame : MonoBehaviour {

	public int pokeballCount;
	public GameObject go,menuEggs;
	public Text morePocketBall;
	public bool inAnim;
	public string totalTimeGame => timeGame.ToString();
	public PocketBall pocketBall;
	private float timeGame;

	void Start () {
		pokeballCount = PlayerPrefs.GetInt("PocketBall",pokeballCount);
		timeGame = float.Parse(PlayerPrefs.GetString("TimeInGame","0"));
	}

	void Update () {
		timeGame += Time.deltaTime;
		// Ready while the ball rests in its place, balls are left and no catch effect plays.
		pocketBall.ready = pocketBall.GetComponent<Rigidbody>().isKinematic && !pocketBall.directionChosen && pokeballCount > 0 && !inAnim;
	}
	public void Catched()
	{
		PlayerPrefs.SetInt("Caught",PlayerPrefs.GetInt("Caught") + 1);
	}
}
