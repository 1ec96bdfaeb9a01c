/// <summary>
/// Commands a slot machine handles, from bets and line counts to spin variants; NONE is zero, the
/// default.
/// </summary>
public enum SlotCommand
{
    NONE,
    WIN,
    GET_MONEY,
    MAXBET,
    SHOP,
    BET,
    LINE1,
    LINE3,
    LINE5,
    LINE7,
    LINE9,
    AUTOSPIN,
    BARABAN,
    SPIN,
    STOPREEL,
    SPIN_QUICK,
    BONUS_SPIN,
    SPIN_DEFERRED
}
