using UnityEngine;

/// <summary>
/// Star.
/// </summary>
public class Star : MonoBehaviour
{
	
	public float speed;
	public static float spdMult = 1.0f;
	public float rotSpeed = 1.0f;
	public static bool roundOver;
	public int num;

	void Start ()
	{
		// Every ball is destroyed after 10 seconds whether or not it left the screen (see delObj).
		Invoke("delObj", 10f);
	}
	
	void Update ()
	{
		transform.GetChild(0).Rotate (0f, 0f, rotSpeed * Time.deltaTime);
		transform.Translate (speed * Time.deltaTime*spdMult, 0, 0);	
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (roundOver)
			return;
		// Only balls within 7 units of the centre kill, so balls entering from the edges cannot
		// hit a craft that has wrapped there.
		if (Mathf.Abs(transform.position.x) < 7)		
		if (other.gameObject.GetComponent<Player> () != null) {
			AudioManager.playBoom ();
			ParticleManager.blowUp (new Vector2(other.transform.position.x, other.transform.position.y), new Color(0.5f, 0.5f, 1.0f));					
			endGame ();
		}		
	}
	
	public void delObj(){
		// The ball that ended the round holds the restart, so it stays until that has run.
		if (IsInvoking ("startGame"))
			Invoke ("delObj", 0.3f);
		else
			Destroy (gameObject);
	}	
	
	/// <summary>
	/// The guard ensures simultaneous hits end the round only once.
	/// </summary>
	void endGame() {		
		if (roundOver)
			return;		
		roundOver = true;
		spdMult = 0f;
		Player.killPlayers ();		
		TimeManager.updateRecord ();
		// Balls freeze for 0.35 s, then fly off at triple speed until the restart at 1.35 s.
		Invoke ("clearField", 0.35f);
		Invoke ("startGame", 1.35f);
	}
	
	void clearField() {
		spdMult = 3.0f;
	}
	
	void startGame() {			
		if (!roundOver)
			return;						
		Player.createPlayers ();		
		spdMult = 1.0f;
		roundOver = false;		
		TimeManager.zeroTimer ();
	}
}
