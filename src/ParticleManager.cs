/*
 * Moves the single explosion system to a point, sets its colour and plays it; callers must wait
 * until Start has stored the instance.
 */
using UnityEngine;

/// <summary>
/// Particle manager.
/// </summary>
public class ParticleManager : MonoBehaviour {
	
	public ParticleSystem explosion;
	static ParticleManager instance;
	
	void Start () {
		instance = this;
	}
	
	public static void blowUp (Vector2 pos, Color color) {
		instance.explosion.transform.position = pos;
		instance.explosion.startColor = color;
		instance.explosion.Play ();
	}
}
