/*
 * Horizontal input turns gafferTarget the opposite way, and vertical input moves cameraTarget
 * along its forward axis. This transform eases its yaw toward gafferTarget, and cameraTransform
 * eases only its local z toward cameraTarget's local z.
 */
using System;
using UnityEngine;
[Serializable]
public partial class GafferDemo : MonoBehaviour
{
	public Transform cameraTarget;
	public Transform gafferTarget;
	public Transform cameraTransform;
	private float translation;
	private float rotation;
	private float rVelocity;
	private float zVelocity;
	public GafferDemo()
	{
	}
	public virtual void Start()
	{
		translation = 0f;
		rotation = 0f;
	}
	public virtual void Update()
	{
		translation = Input.GetAxis("Vertical") * 2f;
		rotation = Input.GetAxis("Horizontal") * 100f;
		translation *= Time.deltaTime;
		rotation *= Time.deltaTime;
		// The turn is negated and halved, giving 50 degrees per second at full input.
		gafferTarget.Rotate(0f, -rotation / 2f, 0f);
		cameraTarget.Translate(0f, 0f, translation);
		float angleY = Mathf.SmoothDampAngle(transform.eulerAngles.y, gafferTarget.eulerAngles.y, ref rVelocity, 0.5f);
		Vector3 eulerAngles = transform.eulerAngles;
		eulerAngles.y = angleY;
		transform.eulerAngles = eulerAngles;
		// Only local z is damped. cameraTransform keeps its local x and y as they were.
		float posZ = Mathf.SmoothDamp(cameraTransform.localPosition.z, cameraTarget.localPosition.z, ref zVelocity, 0.5f);
		Vector3 localPosition = cameraTransform.localPosition;
		localPosition.z = posZ;
		cameraTransform.localPosition = localPosition;
	}
}
