/*
 * Shows the sprite and plays the "CoinDrop" animation, then after delayTime seconds a coroutine
 * hides it and plays "Stop".
 */
using UnityEngine;
using System.Collections;

public class CoinDrop : MonoBehaviour
{
	public float delayTime = 1f;
	
	private SpriteRenderer spriteRendererMine;
	private Animator animationMine;
	
	// Use this for initialization
	void Start ()
	{
		
		// ShowMotion and StopMotion use these cached components, so they need Start to have run
		// first.
		spriteRendererMine = GetComponent<SpriteRenderer>();
		animationMine = GetComponent<Animator>();
	}
	
	IEnumerator callAfterDelay( float delay, System.Action triggerAction )
	{
		yield return new WaitForSeconds( delay );
		triggerAction ();
	}
	
	public void ShowMotion()
	{
		spriteRendererMine.enabled = true;
		animationMine.Play ("CoinDrop");
		// Each call starts its own timer, so calling this twice within delayTime makes StopMotion
		// run twice.
		StartCoroutine( callAfterDelay( delayTime, StopMotion ) );
	}
	
	public void StopMotion()
	{
		spriteRendererMine.enabled = false;
		animationMine.Play ("Stop");
	}
	
}
