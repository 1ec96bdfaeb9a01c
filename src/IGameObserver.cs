/*
 * Observer contract whose single Notify call passes no data about what changed.
 */
using UnityEngine.UI;

public interface IGameObserver
{
    void Notify();
}
