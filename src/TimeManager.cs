/*
 * Counts the time of the current round on screen and keeps a best time. Star calls updateRecord
 * when a round ends and zeroTimer when the next one starts. Both go through the static instance
 * that Start sets.
 */
using UnityEngine;

/// <summary>
/// Time manager.
/// </summary>
public class TimeManager : MonoBehaviour {
	
	public tk2dTextMesh current;
	public tk2dTextMesh record;	
	private float curTime;	
	static float rec = 0;	
	static TimeManager instance;
	
	void Start() {
		instance = this;
		AdmobAd.Instance ().ShowBannerAd ();
		rec = BestTime.bestTime;
		record.text = string.Format("Best\n{0:0.00}", rec);
		record.Commit();
		curTime = 0;
	}	

	void Update() {
		if (Star.roundOver)
			return;
		curTime += Time.deltaTime;
		current.text = string.Format("Time\n{0:0.00}", curTime);
		current.Commit();
	}
		
	public static void updateRecord() {
		// Only a new best is saved to PlayerPrefs and shown. Only then is the component disabled;
		// zeroTimer enables it again.
		if (rec < instance.curTime) {
			rec = instance.curTime;
			BestTime.bestTime = rec;
			PlayerPrefs.SetFloat ("best", rec);
			instance.record.text = string.Format("Best\n{0:0.00}", rec);
			instance.record.Commit();			
			instance.enabled = false;						
		}
	}
	
	public static void zeroTimer() {
		instance.curTime = 0;
		instance.enabled = true;
	}
}
