/*
 * Raises a wall to a set height to reveal a mirror and drops it back to hide it, turning the
 * mirror objects and the shared mirror character on or off. ShowMirror and HideMirror switch the
 * state at once. Update then moves the wall and returns to Idle when done.
 */
using UnityEngine;

public class MirrorWall : MonoBehaviour {

    public enum MirrorWallState {
        Idle,
        HideMirror,
        ShowMirror
    }

    /// <summary>
    /// World y the wall rises to; x and z stay at the start position.
    /// </summary>
    public float UpPosition;
    private Vector3 _upPositionVector;
    private Vector3 _originalPosition;

    public MirrorWallState State;
	public GameObject[] MirrorObjects;
	public bool MirrorIsVisible;
	private GameObject playerMirror;
    public void HideMirror() {
        State = MirrorWallState.HideMirror;
		foreach (GameObject go in MirrorObjects){
			go.SetActive(false);
		}
		MirrorIsVisible = false;
        ApplicationGameObjects.MirrorCharacter.SetActive(false);
    }

    public void ShowMirror() {
        State = MirrorWallState.ShowMirror;
		foreach (GameObject go in MirrorObjects){
			go.SetActive(true);
		}
		MirrorIsVisible = true;
        ApplicationGameObjects.MirrorCharacter.SetActive(true);
    }

    void Start() {
        _originalPosition = transform.position;
        _upPositionVector = new Vector3(transform.position.x, UpPosition, transform.position.z);
		foreach (GameObject go in MirrorObjects){
			go.SetActive(false);
		}

    }

    void Update() {
        if (State == MirrorWallState.Idle)
            return;

        if (State == MirrorWallState.ShowMirror) {
            // Lerping by half of deltaTime slows as it nears the top and never quite arrives, so
            // being within 0.05 units counts as raised.
            transform.position = Vector3.Lerp(transform.position, _upPositionVector, Time.deltaTime * 0.5f);
            if (transform.position.y >= _upPositionVector.y - 0.05f) {
                State = MirrorWallState.Idle;
            }
        } else if (State == MirrorWallState.HideMirror) {
            // Hiding snaps straight back to the start position instead of sliding.
            if (transform.position != _originalPosition) {
                transform.position = _originalPosition;
                State = MirrorWallState.Idle;
            }
        }
    }
}
