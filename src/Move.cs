/*
 * Moves the object along its local forward axis at moveSpeed units per second.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
	public float moveSpeed = 10f;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
	}
}
