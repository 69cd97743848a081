/*
 * Moves each player up and down between upLine and downLine, reversing when it crosses either
 * bound, and shifts it sideways by a steering value that every player shares. It wraps the player
 * across the horizontal edges. The static killPlayers and createPlayers act on every object tagged
 * "Player": the first hides and stops them, and the second puts each back at the position it had
 * in Start.
 */
using UnityEngine;

/// <summary>
/// Player.
/// </summary>
public class Player : MonoBehaviour
{
	
	public int direction = 1;
	public float speedV = 4.0f;
	
	public float upLine = 2.5f;
	public float downLine = -2.5f;
	
	public static float speedH = 3.0f;
	
	/// <summary>
	/// Static, so each Player's Update adds the horizontal axis to this one value. All players then
	/// steer together, and with two players it grows twice per frame.
	/// </summary>
	public static float dir;
	private Vector3 plPos;

	void Start ()
	{
		plPos = transform.position;
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.LoadLevel(0);		
		
		if (direction == 1){
			if (transform.position.y > upLine)
				changeDirection();			
		}else{
			if (transform.position.y < downLine)
				changeDirection();				
		}
		
		dir += Input.GetAxis("Horizontal");
		
		if (Mathf.Abs(dir) > 2f)
			dir = 2f * Mathf.Sign(dir);
		
		transform.Translate(speedH * dir * Time.deltaTime, 0, 0);	
		
		movePlayer ();
		
		if (Mathf.Abs(transform.position.x) > 13.7) 
		{
             // Moves the player by 27.4 toward the opposite edge. For example, x = 13.8 becomes
             // -13.6 and x = -14 becomes 13.4.
             transform.position = new Vector3(transform.position.x - Mathf.Abs(transform.position.x)*27.4f/transform.position.x, transform.position.y,transform.position.z);
		}
	}
	
	public void changeDirection(){
		direction = direction * -1;
	}
	
	public void movePlayer(){
		transform.Translate(0, direction * speedV * Time.deltaTime, 0);
	}
	
	
	void killPlayer ()
	{
		enabled = false;
		renderer.enabled = false;
	}
	
	void createPlayer ()
	{
		transform.position = plPos;
		enabled = true;
		renderer.enabled = true;
	}
	
	public static void killPlayers() {
		GameObject[] players = GameObject.FindGameObjectsWithTag ("Player");
		foreach (GameObject pl in players) {
			pl.GetComponent<Player> ().killPlayer ();
		}
	}
	
	public static void createPlayers() {
		GameObject[] players = GameObject.FindGameObjectsWithTag ("Player");
		foreach (GameObject pl in players) {
			pl.GetComponent<Player>().createPlayer ();		
		}
	}
}
