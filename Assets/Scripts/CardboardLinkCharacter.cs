/*
 * Each frame, copies the VR rig object's rotation onto the "Neck" child of the object tagged
 * Player, looking that head up again on frames where it is still missing.
 */
using UnityEngine;

public class CardboardLinkCharacter : MonoBehaviour {

	public GameObject cadboardVR;
	public GameObject characterHead;
	private int countFind = 0;
	
	void Start () {
		FindCharacter ();
	}

	private void FindCharacter() {

		// Lookups stop after eleven failures, once countFind reaches 11; Update still calls this
		// every frame but returns here.
		if (countFind > 10) {
						return;
				}

		if (characterHead == null) {
						GameObject player = GameObject.FindGameObjectWithTag ("Player");
						
						if (player != null) {	
								characterHead = ApplicationUtils.FindChild (player, "Neck");

						}
				}

		if (characterHead == null) {
						countFind++;
				}

	}
	
	
	// Update is called once per frame
	void Update () 
	{
				

		if (characterHead != null) {
						characterHead.transform.rotation = cadboardVR.transform.rotation;		
		
				} else 
		{

			FindCharacter();
		}
		
	}
}
