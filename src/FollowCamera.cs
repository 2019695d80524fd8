/*
 * Each late update, puts the camera behind and above its target, in the target's own frame, and
 * turns it to face the target.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
	public Transform target;
	public float distance = 3;
	public float height = 1;

	void LateUpdate ()
	{
		transform.position = target.position + target.rotation * new Vector3 (0, height, -distance);
		transform.LookAt (target.position);
	}
}
