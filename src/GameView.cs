/*
 * Shows one game entry built from a GameItem by Initialization, which also subscribes to
 * orientation changes. Clicking a locked game asks UserInfoRegistry to charge its cost, with this
 * view as the payment callback. SuccessPay then unlocks it and dispatches OpenGames with the game
 * id. Clicking an unlocked game switches to the Slots screen and opens its URL in a web view with
 * zero insets. DestroyGame removes both listeners before destroying the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameView : MonoBehaviour, IPaymentCallback
{
	[SerializeField] private Button _buttonGame;

	[SerializeField]
	private Image _icoGame;

	[SerializeField] private Text _costField;

	[SerializeField] private GameObject _lockerInfo;

	private GameItem _infoGame;

	bool unlocked = false;

	/// <summary>
	/// Scale of the lock overlay: index 0 is used for Landscape, index 1 for any other orientation.
	/// </summary>
	Vector2[] sizeLock = new Vector2[]{new Vector3(0.8f, 0.8f, 1), new Vector3(1.24f, 1.24f, 1)};

	public Button buttonGame
	{
		get { return _buttonGame; }
	}

	public Image icoGame
	{
		get { return _icoGame; }
	}

	public Text CostField
	{
		get { return _costField; }
	}

	public void ClickButton()
	{
		if (!unlocked)
		{
			// The outcome comes back through SuccessPay or FailPay on this view.
			UserInfoRegistry.PayBalance08(_infoGame.Cost, this);
		}
		else
		{
			GameCore.CurrentScreen = GameScreen.Slots;
			GameCore.Instance.SyncManager.OpenWebView(ChannelNames.GameChannel, _infoGame.UrlGame, new UniWebViewEdgeInsets(0, 0, 0, 0),
				new UniWebViewEdgeInsets(0, 0, 0, 0), true);
		}
	}

	public void SuccessPay()
	{
		unlocked = true;
		_lockerInfo.SetActive(false);
		EventDispatcher.Dispatch(EventDispatcher.OpenGames, _infoGame.Id);
	}

	public void FailPay()
	{
		Debug.LogError("Popup");
	}

	public void Initialization(GameItem info, ScreenOrientation orientation)
	{
		if (info == null)
		{
			Debug.LogError("game info is null");
			return;
		}

		_infoGame = info;

		_icoGame.sprite = ResourcesManager.GetIcon(info.NameIco);
		_buttonGame.onClick.AddListener(ClickButton);

		EventDispatcher.AddListener(EventDispatcher.OrientationChange, UpdateScale);
		_costField.text = info.Cost.ToString();
		if (!info.Locked)
		{
			_lockerInfo.SetActive(false);
			unlocked = true;
		}

		// Applies the starting orientation now instead of waiting for an OrientationChange event.
		UpdateScale(orientation);
	}

	public void UpdateScale(object data)
	{
		// data must be a boxed ScreenOrientation, as Initialization passes.
		ScreenOrientation type = (ScreenOrientation)data;
		_lockerInfo.GetComponent<RectTransform>().localScale = type == ScreenOrientation.Landscape
			? sizeLock[0]
			: sizeLock[1];
	}

	public void DestroyGame()
	{
		EventDispatcher.RemoveListener(EventDispatcher.OrientationChange, UpdateScale);
		_buttonGame.onClick.RemoveListener(ClickButton);
		Destroy(gameObject);
	}
}
