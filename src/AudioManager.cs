/*
 * Lets any code play the boom clip once on this object's AudioSource, after Start has stored the
 * instance.
 */
using UnityEngine;

/// <summary>
/// Audio manager.
/// </summary>
public class AudioManager : MonoBehaviour {
	
	public AudioClip boom;
	static AudioManager instance;
	
	void Start () {
		instance = this;
	}
	
	public static void playBoom () {
		instance.audio.PlayOneShot (instance.boom);
	}
}
