using UnityEngine;

/// <summary>
/// Best time, loaded from PlayerPrefs "best".
/// </summary>
public static class BestTime {
	
	public static float bestTime = PlayerPrefs.GetFloat ("best");
}
