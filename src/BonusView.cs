/*
 * Shows a bonus button that is disabled, with a visible countdown, while SetTimer holds a
 * CallbackTimer. The RespawnBonus event re-enables it and hides the countdown, and clicks dispatch
 * ClickBonus.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusView : MonoBehaviour {

	public GameObject goTimer;
	public Button btnBonus;
	public Text txtTimer;
	 
	CallbackTimer currentBonus;

	void Start () {
		btnBonus.onClick.AddListener(OnButtonClick);
		EventDispatcher.AddListener(EventDispatcher.RespawnBonus, OnBonusUpdate);
	}

	void OnDestroy () {
		EventDispatcher.RemoveListener(EventDispatcher.RespawnBonus, OnBonusUpdate);
	}

	public void SetTimer(CallbackTimer bonus) {
		btnBonus.interactable = false;
		currentBonus = bonus;
		goTimer.SetActive(true);
	}
	 
	void OnButtonClick() {
		EventDispatcher.Dispatch(EventDispatcher.ClickBonus, null);
	}
	 
	void OnBonusUpdate(object data) {
		btnBonus.interactable = true;
		goTimer.SetActive(false);
		currentBonus = null;
	}
	 
	void Update () {
		// The countdown text is rewritten every frame only while a timer is held, and
		// OnBonusUpdate clears it to stop this.
		if(currentBonus!=null) {
			txtTimer.text = currentBonus.RewriteTimeTokens("MM:SS");
		}
	}
}
