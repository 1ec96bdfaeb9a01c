/*
 * Destroys its own game object delayTime seconds after starting.
 */
using UnityEngine;
using UnityEngine.UI;

public class DelayDestroy : MonoBehaviour {
	public float delayTime = 2;
	
	void Start () {
	Destroy(gameObject, delayTime );}
}
