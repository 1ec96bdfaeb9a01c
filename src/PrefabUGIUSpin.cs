using UnityEngine;

public class PrefabUGIUSpin : MonoBehaviour
{
	public PrefabUGIUSpin()
	{
	}
	
	private void Update()
	{
	}
	
	private void Start()
	{
		GameObject a = (GameObject)Instantiate(Resources.Load("5ReelSlot2D"));
		
		// Turn off the prefab's own GUI so the Spin button drives it.
		a.GetComponent<SlotSimpleGUI>().enabled = false;
		GUIMgr.instance.getButton("Spin").onClick.AddListener(()=>{
			Debug.Log("Spinning");
			a.GetComponent<Slot>().spin(true);
		});
	}
}
