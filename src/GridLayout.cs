/// <summary>
/// Lays symbols out on a grid that fills row by row from the top left. HandleMessage overwrites the
/// spacing fields from a positional argument array. GetReelSize just returns the stored offset.
/// </summary>
public class GridLayout : IReelLayout {
    private UnityEngine.Vector2 offset;
    public UnityEngine.Vector2 GetReelSize() {
        return offset;
    }
    public UnityEngine.Vector2 GetSymbolPosition(int index) {
        // With the defaults, index 3 gives ceil(4/3)=2 rows, so y = -130 - 2*235 = -600 and x =
        // -230.
        int y = top - UnityEngine.Mathf.CeilToInt((float)(index + 1) / columns) * rowHeight;
        int x = left + index % columns * columnWidth;
        return new UnityEngine.Vector2(x, y);
    }
    public int GetSymbolAt(int count) {
        int rows = UnityEngine.Mathf.CeilToInt((float)count / columns);
        return top - rowHeight * rows - rowHeight / 2;
    }
    private int columns = 3;
    private int top = -130;
    private int rowHeight = 235;
    private int columnWidth = 230;
    private int left = -230;
    public void HandleMessage(object[] args) {
        columns = (int)args[0];
        top = (int)args[1];
        rowHeight = (int)args[2];
        columnWidth = (int)args[3];
        left = (int)args[4];
        offset = (UnityEngine.Vector2)args[5];
    }
}
