/*
 * A component with an empty constructor, Start and Update, so attaching it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class AxeSound : MonoBehaviour {



	public AxeSound () {
	}
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	}
}
