/// <summary>
/// Draws a "&lt;" button each GUI frame and invokes a stored callback when it is clicked. CreateUI
/// instantiates the prefab and returns its component. Init sets the callback and text colour,
/// UpdateRect sets the area and alignment, and Show turns drawing on.
/// </summary>
public class WebUI : UnityEngine.MonoBehaviour
{
    public System.Action clickView;
    private UnityEngine.Rect rect;
    private bool isVisible;

    [UnityEngine.SerializeField]
    private UnityEngine.GUIStyle guiStyle = new UnityEngine.GUIStyle();

    public void Show()
    {
        isVisible = true;
    }

    public void Init(System.Action action)
    {
        guiStyle.normal.textColor = UnityEngine.Color.white;
        clickView = action;
    }

    public void UpdateRect(UnityEngine.Rect bounds, UnityEngine.TextAnchor anchor)
    {
        guiStyle.alignment = anchor;
        rect = bounds;
    }

    public void Hide()
    {
        isVisible = false;
        // Hide destroys the whole GameObject, so this instance cannot be shown again.
        UnityEngine.Object.Destroy(base.gameObject);
    }

    private void OnGUI()
    {
        if (!isVisible)
        {
            return;
        }
        // A click does nothing when no callback has been set.
        if (UnityEngine.GUI.Button(rect, "<", guiStyle) && clickView != null)
        {
            clickView();
        }
    }

    public static WebUI CreateUI()
    {
        UnityEngine.GameObject ui = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(
                                       UnityEngine.Resources.Load<UnityEngine.GameObject>("Prefabs/WebViewPref")
                                   );
        return ui.GetComponent<WebUI>();
    }
}
