/*
 * Builds the lobby's grid of game tiles from the game configs, lays them out again on each
 * orientation change, hides the lobby outside the lobby screen and pays a bonus reward with a
 * cooldown. Initialization reads the child components and configs, subscribes to events, resumes
 * any running bonus cooldown and then calls SetOrientation. SetOrientation positions the named
 * child views, picks the background sprite, sizes the scroll panel and calls CreateGames.
 * CreateGames keeps tiles already in _items and instantiates only missing ones, so tiles persist
 * across orientation changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    private RectTransform _rect;
    private CoinsView _coins;
    private ScrollRect _scrollRect;
    private List<RectTransform> _items = new List<RectTransform>();
    private List<GameItem> _configs;
    public GameObject PrefabGame;
    [SerializeField]
    private List<Sprite> backs = null;
    public RectTransform scrollPanel;
    private IReelLayout _layout;
    [SerializeField]
    private Material lockedMaterial;
    private BonusView _bonus;
    public const int BonusReward = 1000;
    public const int BonusCooldownSeconds = 300;

    void Start()
    {
        Initialization(GameCore.Instance.ScreenLayout);
    }

    void OnDestroy()
    {
        // Together with the line below, this removes all three listeners added in Initialization.
        DestroyObject();
        EventDispatcher.RemoveListener(EventDispatcher.ClickBonus, OnClickBonus);
    }

    public void Initialization(ScreenOrientation orientation)
    {
        _rect = GetComponent<RectTransform>();
        _coins = _rect.GetComponentInChildren<CoinsView>();
        _scrollRect = _rect.GetComponentInChildren<ScrollRect>();
        _configs = GamesManager.GetConfigs();

        // With no configs, the method returns before subscribing to any event or creating a
        // layout, so none of the callbacks will run.
        if (_configs.Count == 0)
        {
            Debug.LogError("[GameController] Not found games");
            return;
        }

        _layout = new GridLayout();

        EventDispatcher.AddListener(EventDispatcher.OrientationChange, SetOrientation);
        EventDispatcher.AddListener(EventDispatcher.GameStateChange, OnGameStateChange);
        _bonus = _rect.GetComponentInChildren<BonusView>();
        EventDispatcher.AddListener(EventDispatcher.ClickBonus, OnClickBonus);
        // A cooldown that was still running when the game closed goes on from the saved click time.
        StartBonusTimer(GameCore.Instance.SavedUserInfo.TimeClickBonus + BonusCooldownSeconds - CallbackTimer.GetTimestamp());

        // The orientation is boxed into the object parameter that the event callback signature
        // uses.
        SetOrientation(orientation);
    }

    public void DestroyObject()
    {
        EventDispatcher.RemoveListener(EventDispatcher.OrientationChange, SetOrientation);
        EventDispatcher.RemoveListener(EventDispatcher.GameStateChange, OnGameStateChange);
    }

    //callback from layout
    private void SetOrientation(object param)
    {
        ScreenOrientation type = (ScreenOrientation)param;
        // Landscape selects preset A; any other orientation selects preset B.
        _layout.HandleMessage(type == ScreenOrientation.Landscape ? RedirectConfig.LayoutPresetA : RedirectConfig.LayoutPresetB);

        ApplyViewParams(GamesManager.GetViewParams(type));
        // The backs list needs at least two sprites: index 0 for landscape and index 1 for any
        // other orientation.
        _rect.FindChild("background/front").GetComponent<Image>().sprite = (type == ScreenOrientation.Landscape) ? backs[0] : backs[1];

        // The panel height comes from the layout value at index _configs.Count, one past the last
        // tile, negated. The width is kept.
        scrollPanel.sizeDelta = new Vector2(scrollPanel.sizeDelta.x, -_layout.GetSymbolAt(_configs.Count));

        CreateGames(type);
    }

    //set all configs data to target localPosition, sizeDelta and  localScale
    private void ApplyViewParams(List<ItemViewParam> data)
    {
        foreach (var g in data)
        {
            RectTransform item = _rect.FindChild(g.Name).GetComponent<RectTransform>();
			
			Vector2 size = g.size;
            Vector2 position = g.position;
			
			// Expanded items are stretched by insets instead of being sized. For example, position
			// (10,20) and size (30,40) give insets of 10 left, 40 bottom, 30 right and 20 top.
			if (g.Expanded)
            {
                item.offsetMin = new Vector2(position.x, size.y); 
                item.offsetMax = new Vector2(-size.x, -position.y); 
            }
            else
            {
                item.sizeDelta = size;
                item.anchoredPosition = position;
            }
			
			item.localScale = g.scale;
		}
    }

    //update existing game items, create the missing ones
    void CreateGames(ScreenOrientation type)
    {
        for (int i = 0; i < _configs.Count; i++)
        {
            // Existing tiles are only moved and resized, so their GameView state survives a layout
            // change.
            if (_items.Count > i)
            {
                SetItemSize(_items[i], i);
            }
            else
            {
                GameObject go = Instantiate(PrefabGame);
                RectTransform item = go.GetComponent<RectTransform>();
                go.name = "Game_" + i;
                _items.Add(item);
                item.parent = scrollPanel;
                // Scale is reset after reparenting so the tile keeps unit scale under the scroll
                // panel.
                item.localScale = new Vector3(1f, 1f, 1f);
                SetItemSize(item, i);
                go.GetComponent<GameView>().Initialization(_configs[i], type);
            
                // Games already in the saved list of opened ids are marked as paid as soon as they
                // are created.
                if (GameCore.Instance.SavedUserInfo.OpenGamesIds.Contains(_configs[i].Id))
                {
                    go.GetComponent<GameView>().SuccessPay();
                }
            }
        }

        // A normalized y of 1 scrolls the list back to its top.
        _scrollRect.normalizedPosition = new Vector2(_scrollRect.normalizedPosition.x, 1);
    }

    //set game item position and size from the current layout
    void SetItemSize(RectTransform item, int i)
    {
        item.anchoredPosition = _layout.GetSymbolPosition(i);
        item.sizeDelta = _layout.GetReelSize();
    }

    //callback from game state change, show Game only in lobby
    private void OnGameStateChange(object param)
    {
        GameScreen t = (GameScreen)param;
        ShowGame(t == GameScreen.Lobby);
    }

    //callback from bonus button: pay the reward and lock the button for the cooldown
    private void OnClickBonus(object param)
    {
        // The click time is saved after the payout so that a restart can resume the cooldown.
        GameCore.Instance.SavedUserInfo.AddBalance(BonusReward);
        GameCore.Instance.SavedUserInfo.TimeClickBonus = CallbackTimer.GetTimestamp();
        StartBonusTimer(BonusCooldownSeconds);
    }

    //count the cooldown down, then respawn the bonus
    void StartBonusTimer(float seconds)
    {
        // A zero or negative remainder means the cooldown is over, so no timer is started. For
        // example, a saved click at 1000 with a cooldown of 300 leaves 100 at time 1200 and
        // nothing at time 1400.
        if (seconds > 0)
        {
            _bonus.SetTimer(CallbackTimer.CallAfter(() => EventDispatcher.Dispatch(EventDispatcher.RespawnBonus, null), seconds));
        }
    }

    //show or hide whole Game
    void ShowGame(bool status)
    {
        _rect.gameObject.SetActive(status);
    }
}
