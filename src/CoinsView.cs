using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;
using UnityEngine.Purchasing;

public class CoinsView : MonoBehaviour {
	public Text txtCoins;

	public int tweenMoney;

	void OnDestroy () {
		EventDispatcher.RemoveListener(EventDispatcher.ChangeCoins, DoInit);
	}

	public void Awake() {
		txtCoins.text = GameCore.Instance.SavedUserInfo.Coins.ToString();
		tweenMoney = GameCore.Instance.SavedUserInfo.Coins;
		EventDispatcher.AddListener(EventDispatcher.ChangeCoins, DoInit);
	}

	private void DoInit(object data) {
		DoToInitPlatingCell((int)data, EaseType.EaseOutQuad);
	}

	private void DoToInitPlatingCell(int value, EaseType type) {
		TweenParms parms = new TweenParms()
			.Prop("tweenMoney",value)
			.Ease(type)
			.OnUpdate(UpdateUIAddValue);
		HOTween.To(this, 0.5f, parms);
	}

	private void UpdateUIAddValue(){
		txtCoins.text = tweenMoney.ToString("#,##0");
	}

	public void BuyCoins(Product product) {
		EventDispatcher.Dispatch(EventDispatcher.SuccessBuy, null);
	}
}
