/*
 * Routes named events to callbacks through one static table that maps each event string to a
 * combined multicast delegate. Handlers are appended under a name and removed by that same name.
 * When that name is dispatched with a payload object, its handlers run synchronously in the order
 * they were added. Every registering method has the same body, as does every removing method and
 * every dispatching method, so a handler added through one alias can be removed or triggered
 * through any other. The strings in the events region are the names used as keys, matched by
 * exact, case-sensitive value.
 */
using System.Collections.Generic;

public class EventDispatcher {

    #region events

    /// <summary>
    /// These are static fields rather than constants, so the table matches whatever value a field
    /// holds when a subscribe or dispatch call reads it.
    /// </summary>
    public static string OrientationChange = "ORIENTATION_CHANGE";
    public static string ChangeCoins = "CHANGE_COINS";
    public static string StartPurchase = "START_PURCHASE";
    public static string SuccessBuy = "SUCCESS_BUY";
    public static string OpenGames = "OPEN_GAMES";
    public static string LoadMainConfig = "LOAD_MAIN_CONFIG";
    public static string GameStateChange = "GAMESTATE_CHANGE";
    public static string SuccessValidation = "SUCCESS_VALIDATION";
    public static string ClickBonus = "CLICK_BONUS";
    public static string RespawnBonus = "RESPAWN_BONUS";
    public static string ChangeUrl = "CHANGE_URL";
    public static string OpenCasinoRequested = "OPEN_CASINO_REQUESTED";
    public static string WebViewOpening = "WEB_VIEW_OPENING";
    #endregion


    /// <summary>
    /// Every handler receives the single payload passed to the dispatch call; its meaning depends
    /// on the event, and it may be null.
    /// </summary>
    public delegate void EventCallback(object data);

    /// <summary>
    /// Maps an event name to its invocation list. Entries are added but never deleted, and each one
    /// starts with voidDelegate, so a stored value stays non-null even after every real handler is
    /// removed.
    /// </summary>
    private static Dictionary<string, EventCallback> completations = new Dictionary<string, EventCallback>();

    /// <summary>
    /// Adding the same handler twice makes it run twice per dispatch. Example:
    /// Subscribe(ChangeCoins, f) then Subscribe(ChangeCoins, g) stores noop, f, g. A null e throws
    /// from ContainsKey, while a null a still creates an entry holding only the no-op.
    /// </summary>
    public static void Subscribe(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] += a;
        else
        {
            // The no-op is created once, on first use, and shared as the head of every event's
            // list.
            if (voidDelegate == null)
            {
                voidDelegate = new EventCallback((object sender) => { });
            }
            // Delegates are immutable, so += builds a new combined delegate and leaves the shared
            // voidDelegate unchanged for other events.
            EventCallback newDelegate = voidDelegate;
            newDelegate += a;
            completations.Add(e, newDelegate);
        }
    }

    /// <summary>
    /// Shared do-nothing head. No caller outside the class can pass this instance, so removals
    /// never take it out of a list.
    /// </summary>
    private static EventCallback voidDelegate;
    /// <summary>
    /// Same body as Subscribe; all the registering aliases below write to the same table.
    /// </summary>
    public static void AddListener(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] += a;
        else
        {
            if (voidDelegate == null)
            {
                voidDelegate = new EventCallback((object sender) => { });
            }
            EventCallback newDelegate = voidDelegate;
            newDelegate += a;
            completations.Add(e, newDelegate);
        }
    }

    /// <summary>
    /// Removal drops the last matching occurrence of a. If a is not in the list, the entry is left
    /// as it was, and an unknown name is ignored. Example: noop, f, g minus f leaves noop, g.
    /// </summary>
    public static void RemoveListener(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] -= a;
    }

    /// <summary>
    /// Invokes the stored list synchronously with o, running the no-op head first and then handlers
    /// in the order added; a name with no entry does nothing. If a handler throws, later handlers
    /// are skipped and the exception reaches the caller. Handlers added or removed during a
    /// dispatch only affect later dispatches, since the list being run is read before the call.
    /// </summary>
    public static void Dispatch(string e, object o)
    {
        if (completations.ContainsKey(e))
            completations[e](o);
    }

    public static void RegisterListener(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] += a;
        else
        {
            if (voidDelegate == null)
            {
                voidDelegate = new EventCallback((object sender) => { });
            }
            EventCallback newDelegate = voidDelegate;
            newDelegate += a;
            completations.Add(e, newDelegate);
        }
    }

    /// <summary>
    /// Same body as RemoveListener.
    /// </summary>
    public static void UnregisterListener(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] -= a;
    }

    public static void AttachListener(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] += a;
        else
        {
            if (voidDelegate == null)
            {
                voidDelegate = new EventCallback((object sender) => { });
            }
            EventCallback newDelegate = voidDelegate;
            newDelegate += a;
            completations.Add(e, newDelegate);
        }
    }

    public static void DetachListener(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] -= a;
    }

    /// <summary>
    /// Same body as Dispatch.
    /// </summary>
    public static void Publish(string e, object o)
    {
        if (completations.ContainsKey(e))
            completations[e](o);
    }

    public static void AddHandler(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] += a;
        else
        {
            if (voidDelegate == null)
            {
                voidDelegate = new EventCallback((object sender) => { });
            }
            EventCallback newDelegate = voidDelegate;
            newDelegate += a;
            completations.Add(e, newDelegate);
        }
    }

    public static void RegisterHandler(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] += a;
        else
        {
            if (voidDelegate == null)
            {
                voidDelegate = new EventCallback((object sender) => { });
            }
            EventCallback newDelegate = voidDelegate;
            newDelegate += a;
            completations.Add(e, newDelegate);
        }
    }

    /// <summary>
    /// Another registering alias with the same body as Subscribe.
    /// </summary>
    public static void ListenFor(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] += a;
        else
        {
            if (voidDelegate == null)
            {
                voidDelegate = new EventCallback((object sender) => { });
            }
            EventCallback newDelegate = voidDelegate;
            newDelegate += a;
            completations.Add(e, newDelegate);
        }
    }

    public static void ObserveEvent(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] += a;
        else
        {
            if (voidDelegate == null)
            {
                voidDelegate = new EventCallback((object sender) => { });
            }
            EventCallback newDelegate = voidDelegate;
            newDelegate += a;
            completations.Add(e, newDelegate);
        }
    }

    public static void BindHandler(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] += a;
        else
        {
            if (voidDelegate == null)
            {
                voidDelegate = new EventCallback((object sender) => { });
            }
            EventCallback newDelegate = voidDelegate;
            newDelegate += a;
            completations.Add(e, newDelegate);
        }
    }

    public static void HookEvent(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] += a;
        else
        {
            if (voidDelegate == null)
            {
                voidDelegate = new EventCallback((object sender) => { });
            }
            EventCallback newDelegate = voidDelegate;
            newDelegate += a;
            completations.Add(e, newDelegate);
        }
    }

    /// <summary>
    /// Removal aliases, each the same as RemoveListener.
    /// </summary>
    public static void RemoveHandler(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] -= a;
    }

    public static void UnobserveEvent(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] -= a;
    }

    public static void Unsubscribe(string e, EventCallback a)
    {
        if (completations.ContainsKey(e))
            completations[e] -= a;
    }

    /// <summary>
    /// Dispatch aliases, each the same as Dispatch, including the payload order and exception
    /// behaviour.
    /// </summary>
    public static void Broadcast(string e, object o)
    {
        if (completations.ContainsKey(e))
            completations[e](o);
    }

    public static void Notify(string e, object o)
    {
        if (completations.ContainsKey(e))
            completations[e](o);
    }

    public static void Emit(string e, object o)
    {
        if (completations.ContainsKey(e))
            completations[e](o);
    }

    /// <summary>
    /// Same body as Dispatch; an event with no entry is silently ignored.
    /// </summary>
    public static void Post(string e, object o)
    {
        if (completations.ContainsKey(e))
            completations[e](o);
    }
}
