/*
 * Keeps this object at the offset from target that it had in Awake. It follows position but not
 * rotation, and target must be set before Awake.
 */
using UnityEngine;

[System.Serializable]
public class StaticFollower : MonoBehaviour {
	public UnityEngine.Transform target;
	private Vector3 relativePos;

	public virtual void Awake(){
		relativePos = transform.position - target.position;
	}
	
	public virtual void LateUpdate(){
		transform.position = target.position + relativePos;
	}
}
