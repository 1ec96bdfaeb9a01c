/// <summary>
/// Separates normal symbols from scatter symbols; normal is the default value.
/// </summary>
public enum SymbolKind
{
    normal,
    scatter
}
