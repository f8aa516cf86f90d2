/*
 * Drives a smoothed follow rig from keyboard input. The axes move an invisible gafferTarget, and
 * cameraTarget too while LeftShift is held. Each frame this transform's position and yaw, and
 * cameraTransform's pitch, ease toward those targets.
 */
using System;
using UnityEngine;
[Serializable]
public partial class Gaffer : MonoBehaviour
{
	public Transform cameraTarget;
	public Transform gafferTarget;
	public Transform cameraTransform;
	private float translation;
	private float rotation;
	private float xVelocity;
	private float zVelocity;
	private float yVelocity;
	private float rVelocity;
	private float pitchVelocity;
	public Gaffer()
	{
	}
	public virtual void Start()
	{
		translation = 0f;
		rotation = 0f;
	}
	public virtual void Update()
	{
		// Full input gives 2 units per second of travel and 100 degrees per second of turn before
		// deltaTime scaling.
		translation = Input.GetAxis("Vertical") * 2f;
		rotation = Input.GetAxis("Horizontal") * 100f;
		translation *= Time.deltaTime;
		rotation *= Time.deltaTime;
		if (Input.GetKeyDown(KeyCode.LeftShift))
		{
			// On the frame Shift goes down, the input is zeroed, so that frame moves nothing.
			translation = 0f;
			rotation = 0f;
		}
		if (Input.GetKey(KeyCode.LeftShift))
		{
			// Vertical input pitches cameraTarget at ten times its rate. Horizontal input strafes
			// at 100/75, about 1.33 units per second.
			cameraTarget.Rotate(-translation * 10f, 0f, 0f);
			gafferTarget.Translate(rotation / 75f, 0f, 0f);
		}
		else
		{
			// Halves the turn to 50 degrees per second at full input.
			gafferTarget.Rotate(0f, rotation / 2f, 0f);
			gafferTarget.Translate(0f, 0f, translation);
		}
		if (Input.GetKey(KeyCode.Space))
		{
			Vector3 position = gafferTarget.position;
			// Rises 0.01 per frame, so the climb speed depends on the frame rate.
			position.y += 0.01f;
			gafferTarget.position = position;
		}
		// The velocity fields carry SmoothDamp state between frames. Each axis lags the target by
		// about half a second.
		float posX = Mathf.SmoothDamp(transform.position.x, gafferTarget.position.x, ref xVelocity, 0.5f);
		float posZ = Mathf.SmoothDamp(transform.position.z, gafferTarget.position.z, ref zVelocity, 0.5f);
		float posY = Mathf.SmoothDamp(transform.position.y, gafferTarget.position.y, ref yVelocity, 0.5f);
		transform.position = new Vector3(posX, posY, posZ);
		// SmoothDampAngle takes the short way across the 0/360 wrap.
		float angleY = Mathf.SmoothDampAngle(transform.eulerAngles.y, gafferTarget.eulerAngles.y, ref rVelocity, 0.5f);
		Vector3 eulerAngles = transform.eulerAngles;
		eulerAngles.y = angleY;
		transform.eulerAngles = eulerAngles;
		// Pitch eases faster, over 0.3 seconds.
		float angleX = Mathf.SmoothDampAngle(cameraTransform.eulerAngles.x, cameraTarget.eulerAngles.x, ref pitchVelocity, 0.3f);
		Vector3 cameraAngles = cameraTransform.eulerAngles;
		cameraAngles.x = angleX;
		cameraTransform.eulerAngles = cameraAngles;
	}
}
