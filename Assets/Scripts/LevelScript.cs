/*
 * Moves a character model across the ground toward a chosen point and switches it, and an optional
 * mirror copy, between walk and idle animations. SetModels must run before any walk, since
 * StartWalk and Update use the stored model. StartWalk records and hides the target and starts
 * walking. Update steps the model each frame and, on arrival, shows earlier targets again, calls
 * the target's CenterSelection.EnterPoint and returns to idle. Start also sizes a dive-camera
 * cube, places the camera and lowers an entry count for scene 4 or 5.
 */
using UnityEngine;
using System.Collections;

public class LevelScript : MonoBehaviour {
	
	Transform 	_toPosition;
    private float _speed = 1.0f;
	private bool _startWalk = false;
    public GameObject _startPosition;
    public GameObject _mirror;
	private GameObject _model;
    private GameObject _mirrorModel;

    /// <summary>
    /// Targets accepted by StartWalk; on arrival all but the newest are shown again, so the point
    /// just reached stays listed and hidden.
    /// </summary>
    private ArrayList _targets = new ArrayList();
    public GameObject _camera;
    public float DiveCamera_Height = 2f;

    void Start() {
        GameObject diveCamera = GameObject.Find("/Dive_Camera/Cube");
        if (diveCamera != null) {
            diveCamera.transform.localScale = new Vector3(diveCamera.transform.localScale.x, DiveCamera_Height, diveCamera.transform.localScale.z);
        }

        if (_startPosition != null && _camera != null) {
            _camera.transform.position = _startPosition.transform.position;
        }

        // Scene build index 4 lowers the volcano entry count and index 5 the sea count; other
        // scenes change neither.
        if (Application.loadedLevel == 4)
        {
            ApplicationGameData.DecreaseEnterTimesVolcano();
        }
        else if (Application.loadedLevel == 5)
        {
            ApplicationGameData.DecreaseEnterTimes(PlayerPrefsKeys.EnterTimesSea);
        }
    }
	
    public bool IsWalking {
        get { return _startWalk; }
    }

	public void SetModels (GameObject model, GameObject mirrorModel) {
		_model = model;
        _mirrorModel = mirrorModel;
		if (_startPosition != null && _model != null) {
            _model.transform.rotation = _startPosition.transform.rotation;
			_model.transform.position = _startPosition.transform.position;
		} 
	}
	
	void Update () {
        if (_startWalk) {
            // Distance uses x and z only, so a height gap between model and target doesn't block
            // arrival.
            float _distance = Vector2.Distance(new Vector2(_model.transform.position.x, _model.transform.position.z), new Vector2(_toPosition.transform.position.x, _toPosition.transform.position.z));
            // At the selector's speed 3.5 and 60 fps a step is about 0.058 units, inside this 0.06 window, so
            // arrival is caught before overshooting.
            if (_distance > 0.06f) {
                // Only the x and z parts of the unit direction are applied, each scaled by speed
                // and deltaTime, so the model's height never changes while walking.
                Vector3 _dir = (_toPosition.transform.position - _model.transform.position);
                _dir.Normalize();
                _model.transform.Translate(_dir.x * _speed * Time.deltaTime, 0, _dir.z *_speed * Time.deltaTime, Space.World);
            }
            else {
                _startWalk = false;
                // Removes each earlier target from the front and shows it, stopping when only the
                // point just reached is left.
                while (_targets.Count > 1) {
                    Transform srcTrans = _targets[0] as Transform;
                    if (srcTrans) {
                        _targets.RemoveAt(0);
                        ApplicationUtils.ShowObject(srcTrans.gameObject, true);
                    }
                }

                // The target needs a CenterSelection component; EnterPoint runs before the models
                // switch to idle.
                _toPosition.transform.gameObject.GetComponent<CenterSelection>().EnterPoint();
                Idle();
            }
        }
	}
	
	public void StartWalk (Transform toPosition, float speed) {
        // A repeat request for a target still in the list, such as the current point, is ignored.
        if (_targets.Contains(toPosition))
            return;

        // The previous point gets LeavePoint, whether or not it was reached, before _toPosition is
        // replaced.
        if (_toPosition != null)
            _toPosition.transform.gameObject.GetComponent<CenterSelection>().LeavePoint();

        _targets.Add(toPosition);
        _toPosition = toPosition;
        _speed = speed;
        _startWalk = true;
        // The new target is hidden while walked to, and LookAt turns the model toward it before
        // the walk animation starts.
        ApplicationUtils.ShowObject(toPosition.gameObject, false);
        _model.transform.LookAt(toPosition);
        Walk();
	}

    /// <summary>
    /// Walk and Idle each drive the model and, when present, the mirror copy, so both animations
    /// stay in step.
    /// </summary>
    private void Walk() {
        CharacterControl _charControl = _model.GetComponent<CharacterControl>();
        if (_charControl != null)
            _charControl.Walk();
        
        if (_mirrorModel != null) {
            _charControl = _mirrorModel.GetComponent<CharacterControl>();
            if (_charControl != null)
                _charControl.Walk();
        }
    }

    private void Idle() {
        CharacterControl _charControl = _model.GetComponent<CharacterControl>();
        if (_charControl != null) {
            Debug.Log("STOP");
            _charControl.Idle();
        }

        if (_mirrorModel != null) {
            _charControl = _mirrorModel.GetComponent<CharacterControl>();
            if (_charControl != null)
                _charControl.Idle();
        }
    }
}
