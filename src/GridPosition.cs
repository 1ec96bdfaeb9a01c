/// <summary>
/// Mutable value type pairing a column and row with a total win; every field defaults to zero.
/// </summary>
public struct GridPosition
{
    public int Column;
    public int Row;
    public int totalWin;
}
