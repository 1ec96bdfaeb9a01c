/*
 * When this object collides with one named Target, passes the seconds since Start to the web view
 * demo.
 */
using UnityEngine;

public class UniWebViewCube : MonoBehaviour {

	public UniWebDemo webViewDemo;
	private float startTime;
	private bool firstHit = true;

	private void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.name == "Target") {
			webViewDemo.ShowAlertInWebview(Time.time - startTime, firstHit);
			// Later hits still report the elapsed time, but with firstHit false.
			firstHit = false;
		}
	}

	void Start () {
		startTime = Time.time;
	}

}
