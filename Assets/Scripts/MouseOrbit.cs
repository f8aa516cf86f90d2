/*
 * Orbits this transform around target while either mouse button is held. Mouse deltas add to yaw x
 * and pitch y, pitch is clamped, and the transform sits distance units behind target, with the
 * cursor hidden while dragging.
 */
using System;
using UnityEngine;
[Serializable]
public partial class MouseOrbit : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float xSpeed;
	public float ySpeed;
	public int yMinLimit;
	public int yMaxLimit;
	private float x;
	private float y;
	public MouseOrbit() : base()
	{
		distance = 10f;
		xSpeed = 250f;
		ySpeed = 120f;
		yMinLimit = -20;
		yMaxLimit = 80;
	}
	public virtual void Start()
	{
		// Seeding the angles from the current orientation stops the first drag from snapping.
		Vector3 eulerAngles = transform.eulerAngles;
		x = eulerAngles.y;
		y = eulerAngles.x;
		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	}
	public virtual void LateUpdate()
	{
		if (target)
		{
			if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
			{
				Vector3 mousePosition = Input.mousePosition;
				// Mouse y counts from the bottom, so Screen.height minus y measures from the top.
				// A press inside the top-left 250 by 340 pixels does nothing.
				if ((mousePosition.x >= 250f) || (Screen.height - mousePosition.y >= 340f))
				{
					Cursor.visible = false;
					x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
					y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
					y = ClampAngle(y, yMinLimit, yMaxLimit);
					Quaternion rotation = Quaternion.Euler(y, x, 0f);
					// Yaw 90, pitch 0 and distance 10 give target plus (-10, 0, 0).
					Vector3 position = rotation * new Vector3(0f, 0f, -distance) + target.position;
					transform.rotation = rotation;
					transform.position = position;
				}
				return;
			}
		}
		Cursor.visible = true;
	}
	public static float ClampAngle(float angle, float min, float max)
	{
		// One wrap maps 400 to 40 before clamping to the limits.
		if (angle < -360)
		{
			angle += 360;
		}
		if (angle > 360)
		{
			angle -= 360;
		}
		return Mathf.Clamp(angle, min, max);
	}
}
