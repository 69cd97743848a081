using UnityEngine;

public class PlayerInit : MonoBehaviour {
	
	public GameObject player;
	
	// Use this for initialization
	void Awake () {
		
		// The prefab's own position is edited before each Instantiate, so the copies spawn at x =
		// -12 and x = 12.
		player.transform.position = new Vector3 (-12, 0, player.transform.position.z);
		Instantiate (player);					
		player.transform.position = new Vector3 (12, 0, player.transform.position.z);
		Instantiate (player);			
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
