/*
 * Spins the object around its local z axis at speed degrees per second, but only while a camera
 * sees it.
 */
using UnityEngine;

[System.Serializable]
public class SimpleRotate : MonoBehaviour {
	public float speed = 4.0f;
	
	public  virtual void OnBecameVisible (){
		enabled = true;
	}
	
	public  virtual void OnBecameInvisible (){
		enabled = false;
	}
	
	public  virtual void Update (){
		
		transform.Rotate(0, 0, Time.deltaTime * speed);
	}
}
