/*
 * Drives a thrown ball from touch input: a swipe held at least 0.2 seconds and rising at least 200
 * pixels launches it, spends one ball from ManagerGame's count and saves that count to
 * PlayerPrefs. Update records the swipe and raises directionChosen, and FixedUpdate turns that
 * into one impulse and starts the spin. Trigger contacts then either return the ball to
 * PokeballPos or start a catch coroutine that calls ManagerGame.Catched after 2.5 seconds. Nothing
 * here sets ready to true, so another component must arm the ball before a swipe is read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class PocketBall : MonoBehaviour {

	private float timeTouch;
	public bool directionChosen;
	private bool inTimeTouch;
	public bool ready;
	private bool rotateNow;
	public bool catching;
	private Rigidbody rb ;
	public Transform PokeballPos,enemy;
	public GameObject boom;
	public Text consola;
	private Vector2 startPos, direction;
	public Vector3 pokePos;
	private ManagerGame managerGame;
	
	// Use this for initialization
	void Start () {
		rb = gameObject.GetComponent<Rigidbody>();
		rb.useGravity = false;
		directionChosen = false;
		managerGame = GameObject.FindGameObjectWithTag("Code").GetComponent<ManagerGame>();
		inTimeTouch = false;
		ready = false;
		catching = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Only the first touch is read, and swipes are ignored while ready is false.
		if( ready && Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch (0);
			switch (touch.phase) 
			{ 
			case TouchPhase.Began:
				directionChosen = false;
				startPos = touch.position;
				timeTouch = 0;
				direction = Vector2.zero;
				inTimeTouch = true;
				break;
				
			case TouchPhase.Moved: 
				direction = touch.position - startPos;
				
				break; 
				
			case TouchPhase.Ended:
				// Held 0.3 s with a drag of (50, 250), the throw fires; a 150-pixel drag or a tap
				// under 0.2 s changes nothing and the ball stays ready.
				if(timeTouch >= 0.2f && direction.y >= 200)
				{
					inTimeTouch = false;
					directionChosen = true;
					managerGame.pokeballCount--;
					PlayerPrefs.SetInt("PocketBall",managerGame.pokeballCount);
					ready = false;
				}
				break;
				
			}
		}
		
		// Jump skips the ready check and the ball count, and the impulse reuses whatever direction
		// was last recorded.
		if(Input.GetButtonDown("Jump"))
		{
			directionChosen = true;
		}
		if(inTimeTouch)
		{
			timeTouch += Time.deltaTime;
		}
		if(rotateNow)
		{
			gameObject.transform.Rotate(Vector3.right * Random.Range(0f,15f));
		}
	}
	void FixedUpdate()
	{
		if(directionChosen)
		{
			rb.useGravity = true;
			rb.isKinematic = false;
			// Forces are in the ball's local axes; the forward part grows with the z gap to the
			// enemy, so a gap of 10 gives 25.
			rb.AddRelativeForce(direction.x*0.01f,direction.y*0.02f,(Mathf.Abs(gameObject.transform.position.z - enemy.transform.position.z))*2.5f,ForceMode.Impulse);
			// Clearing the flag here keeps the impulse to one physics step per throw.
			directionChosen = false;
			rotateNow = true;
		}
	}
	void OnTriggerEnter(Collider col)
	{
		// Reaching the camera trigger means a miss: the ball is frozen and reset, kept visible
		// only while balls remain and managerGame.go is active, and with none left morePocketBall
		// is shown.
		if(col.gameObject.CompareTag("MainCamera"))
		{
			rb.useGravity = false;
			rb.isKinematic = true;
			rotateNow = false;
			if(managerGame.pokeballCount>0)
			{
				if(managerGame.go.activeInHierarchy)
				{
					gameObject.transform.position = PokeballPos.position;
					gameObject.transform.rotation = PokeballPos.rotation;
				}
				else
				{
					gameObject.transform.position = PokeballPos.position;
					gameObject.transform.rotation = PokeballPos.rotation;
					gameObject.SetActive(false);
				}
			}
			else
			{
				managerGame.morePocketBall.enabled = true;
				gameObject.transform.position = PokeballPos.position;
				gameObject.transform.rotation = PokeballPos.rotation;
				gameObject.SetActive(false);
			}
		}
		if(col.gameObject.CompareTag("EnemyCollider"))
		{
			catching = true;
			pokePos = gameObject.transform.position;
			rb.useGravity = false;
			rb.isKinematic = true;
			rotateNow = false;
			gameObject.transform.rotation = PokeballPos.rotation;
			StartCoroutine(Catched());
		}
	}
	IEnumerator Catched()
	{
		// inAnim stays true and the effect lives for the whole 2.5-second wait, after which the
		// ball goes back to PokeballPos.
		GameObject g = Instantiate(boom,gameObject.transform.position,Quaternion.identity);
		gameObject.GetComponent<AudioSource>().Play();
		managerGame.inAnim = true;
		yield return new WaitForSeconds(2.5f);
		managerGame.Catched();
		managerGame.inAnim = false;
		Destroy(g);
		gameObject.transform.position = PokeballPos.position;
		gameObject.transform.rotation = PokeballPos.rotation;
		catching = false;
		yield return 0;
	}
}
