using UnityEngine;

public class PlayerInit : MonoBehaviour {
	
	public GameObject player;
	
	// Use this for initialization
	void Awake () {
		
		// The prefab's own position is edited before each Instantiate, so the copies spawn at x =
		// -12 and x = 12.
		Vector3 playerPosition = new Vector3 (-12, 0, player.transform.position.z);		
		player.transform.position = playerPosition;
		Instantiate (player);					
		playerPosition = new Vector3 (12, 0, player.transform.position.z);
		player.transform.position = playerPosition;
		Instantiate (player);			
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
