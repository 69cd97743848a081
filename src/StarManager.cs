/*
 * Spawns waves of balls. Each wave picks a random side, a vertical flip, a colour and one of seven
 * layouts. Every ball starts beyond the screen edge on that side and travels toward the other
 * side. Starting 0.3 s after Start, wave calls itself again through Invoke: every 2 s while a
 * round is running, and every 0.3 s while Star.roundOver is set.
 */
using UnityEngine;

/// <summary>
/// Star manager.
/// </summary>
public class StarManager : MonoBehaviour
{
	
	public Transform[] starPrefabs;
	public float spd = 0.85f;
	
	void Start ()
	{
		Input.simulateMouseWithTouches = true;		
		Invoke ("wave", 0.3F);
	}
	
	void Update ()
	{	
	}
	
	/// <summary>
	/// Writes position, speed, colour number and sprite onto the prefab itself and then
	/// instantiates it, so each clone carries the values set for this call.
	/// </summary>
	public void createStar(Vector3 pos, float speed, int color) {
		starPrefabs [0].position = pos;		
		starPrefabs [0].GetComponent<Star> ().speed = speed;
		starPrefabs [0].GetComponent<Star> ().num = color;
		// Sprite names are built from the colour; colour 3 selects "ball3".
		starPrefabs[0].GetChild(0).GetComponent<tk2dSprite>().SetSprite ("ball" + color.ToString ());		
		Instantiate (starPrefabs [0].gameObject);		
	}
	
	public void createStack(int side, int color, int flip) {
		// The integer Random.Range excludes its upper bound, so r is 1 to 7, and each value has a
		// layout case below.
		int r = Random.Range (1, 8);
		switch (r) {
		case 1: 
			// The x values are multiplied by side and the speeds by -side, so balls start off the
			// chosen edge and move inward. With side 1 and flip -1, this ball starts at (10, -2.5)
			// with speed -0.85, which Star scales by spdMult.
			createStar(new Vector3 (side*10, 2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*14, 2f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*15, 1.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*19, 2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*20, -1*flip, 0), -side*spd, color);
			break;
		case 2:
			createStar(new Vector3 (side*10, -2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*12, 0*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*14, 2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*17, 1.5f*flip, 0), -side*spd, color);
			break;
		case 3:
			createStar(new Vector3 (side*10, -2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*10, -1.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*10, -0.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*14, 2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*14, 1.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*14, 0.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*18, -2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*18, -1.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*18, -0.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*22, 2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*22, 1.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*22, 0.5f*flip, 0), -side*spd, color);
			break;
		case 4:
			createStar(new Vector3 (side*11, -1.2f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*10.5f, -0.6f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*10, 0*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*10.5f, 0.6f*flip, 0), -side*spd, color);		
			createStar(new Vector3 (side*11, 1.2f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*11.5f, -0.6f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*12, 0*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*11.5f, 0.6f*flip, 0), -side*spd, color);					
			break;
		case 5:
			createStar(new Vector3 (side*10, 2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*10, 1.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*10, -2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*10, -1.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*14, -1*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*18, 1*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*22, -0.5f*flip, 0), -side*spd, color);
			break;
		case 6:
			createStar(new Vector3 (side*10, -2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*12, 0*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*14, 2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*17, -1.5f*flip, 0), -side*spd, color);
			break;
		case 7:
			createStar(new Vector3 (side*10, 2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*14, -2f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*15, 1.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*19, -2.5f*flip, 0), -side*spd, color);
			createStar(new Vector3 (side*20, 1*flip, 0), -side*spd, color);
			break;
		}
	}
	
	public void wave() {
		if (Star.roundOver) {
			// While a round is over, waves are suspended but polling continues, so spawning
			// resumes within about 0.3 s of the restart.
			Invoke ("wave", 0.3F);
			return;
		}	
		// Turns a 0 or 1 draw into -1 or +1; flip below is chosen the same way.
		int side = Random.Range (0, 2);
		if (side == 0)
			side = -1;
		int flip = Random.Range (0, 2);
		if (flip == 0)
			flip = -1;
		// The colour is also drawn from 1 to 7.
		createStack (side, Random.Range (1, 8), flip);
		Debug.Log ("Created");
		Invoke ("wave", 2F);
	}
}
