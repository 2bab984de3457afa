/*
 * Keeps the object turned to face a camera, billboard style. Start finds a camera named
 * "MainCamera" if none is assigned, faces it and turns by angle around the local Y axis. Each
 * Update then advances angle by _RotSpeed and faces the camera again, spinning around the local Z
 * axis.
 */
using System;
using UnityEngine;

public class BBFull : MonoBehaviour
{
	public Camera _Camera = null;

	public float angle = 0f;

	public float _RotSpeed = 0f;

	private bool animPlayed = false;

	private void Start()
	{
		if (null == this._Camera)
		{
			// If several cameras are named "MainCamera", the loop keeps the last one found.
			Camera[] array = (Camera[])UnityEngine.Object.FindObjectsOfType(typeof(Camera));
			for (int i = 0; i < array.Length; i++)
			{
				Camera camera = array[i];
				if (camera.name.Equals("MainCamera"))
				{
					this._Camera = camera;
				}
			}
		}
		if (this._Camera != null)
		{
			Quaternion b = Quaternion.Euler(0f, this.angle, 0f);
			base.transform.LookAt(this._Camera.transform.position);
			// The offset multiplies on the right, so it applies in the object's own space after
			// LookAt.
			base.transform.rotation = base.transform.rotation * b;
		}
	}

	private void Update()
	{
		if (null != this._Camera)
		{
			// With _RotSpeed 90 and a 0.02 s frame, angle grows by 1.8 degrees.
			this.angle += Time.deltaTime * this._RotSpeed;
			Quaternion b = Quaternion.Euler(0f, 0f, this.angle);
			base.transform.LookAt(this._Camera.transform.position);
			base.transform.rotation = base.transform.rotation * b;
		}
	}
}
