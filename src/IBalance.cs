/// <summary>
/// Reads, adds to, or overwrites an integer money balance.
/// </summary>
public interface IBalance
{
    int GetBalance();
    void AddBalance(int Money);
    void SetBalance(int Money);
}
