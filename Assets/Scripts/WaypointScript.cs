/*
 * Turns this object around the vertical axis toward the Player-tagged object while LevelScript
 * reports walking. Start caches both lookups, and LateUpdate retries a missing player before
 * easing the rotation.
 */
using UnityEngine;

public class WaypointScript : MonoBehaviour {
	Transform player;
	LevelScript levelScript;
	Vector3 waypointPosition2D;

	void Start () {
		GetPlayer ();
		if (GameObject.Find ("LevelScripts") != null) {
			levelScript = GameObject.Find ("LevelScripts").GetComponent<LevelScript> ();
		}
		// The position is flattened once here, so later moves of this object are not reflected.
		waypointPosition2D = new Vector3(transform.position.x,0, transform.position.z);
	
	}

	void LateUpdate () {
		if (player == null) {
			GetPlayer();
		}
		if (levelScript != null && levelScript.IsWalking) {
			// Both points have y set to zero, so only yaw changes. Slerp at five times deltaTime
			// smooths the turn.
			Quaternion targetRotation = Quaternion.LookRotation (new Vector3(player.position.x, 0, player.position.z) - waypointPosition2D);
			transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime * 5f);
		}
	}

	void GetPlayer () {
		if (GameObject.FindGameObjectWithTag ("Player") != null) {
			player = GameObject.FindGameObjectWithTag ("Player").transform;
		}
	}
}
