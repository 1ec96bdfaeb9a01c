/*
 * At start, spawns a slot prefab from Resources, disables its SlotSimpleGUI component, and makes
 * the Spin button spin it.
 */
using UnityEngine;

public class PrefabUGIUSpin : MonoBehaviour
{
	private void Update()
	{
	}
	
	private void Start()
	{
		GameObject slot = (GameObject)Instantiate(Resources.Load("5ReelSlot2D"));
		
		slot.GetComponent<SlotSimpleGUI>().enabled = false;
		// The listener captures slot, so every click spins this same instance.
		GUIMgr.instance.getButton("Spin").onClick.AddListener(()=>{
			Debug.Log("Spinning");
			slot.GetComponent<Slot>().spin(true);
		});
	}
}
