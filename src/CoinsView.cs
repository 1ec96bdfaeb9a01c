/*
 * Displays the player's coin count, starting from the saved total and then animating over half a
 * second to each new total sent with the ChangeCoins event.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;
using UnityEngine.Purchasing;

public class CoinsView : MonoBehaviour {
	public Text txtCoins;

	/// <summary>
	/// HOTween finds this field by the name given in Prop, so the name and the string must match.
	/// </summary>
	public int tweenMoney;

	void OnDestroy () {
		EventDispatcher.RemoveListener(EventDispatcher.ChangeCoins, OnCoinsChanged);
	}

	public void Awake() {
		txtCoins.text = GameCore.Instance.SavedUserInfo.Coins.ToString();
		tweenMoney = GameCore.Instance.SavedUserInfo.Coins;
		EventDispatcher.AddListener(EventDispatcher.ChangeCoins, OnCoinsChanged);
	}

	private void OnCoinsChanged(object data) {
		// data must be a boxed int holding the new total.
		TweenCoinsTo((int)data, EaseType.EaseOutQuad);
	}

	private void TweenCoinsTo(int value, EaseType type) {
		TweenParms parms = new TweenParms()
			.Prop("tweenMoney",value)
			.Ease(type)
			.OnUpdate(UpdateCoinsText);
		HOTween.To(this, 0.5f, parms);
	}

	private void UpdateCoinsText(){
		// Adds group separators, so 12345 shows as 12,345 in an English culture.
		txtCoins.text = tweenMoney.ToString("#,##0");
	}

	public void BuyCoins(Product product) {
		EventDispatcher.Dispatch(EventDispatcher.SuccessBuy, null);
	}
}
