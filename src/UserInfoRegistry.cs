/*
 * Keeps one static balance provider and a bound flag, and charges payments against them. Every
 * Bind method sets the flag and stores the given provider, and every Unbind method clears the flag
 * but still stores the argument it was given. Each PayBalance variant follows the same steps and
 * differs only in the fixed text it logs when no provider is bound. When unbound, it logs and
 * calls neither callback; when bound, it checks the balance, deducts and reports through the
 * callback. A provider must be bound before any payment can succeed.
 */
using UnityEngine;

public class UserInfoRegistry
{
	/// <summary>
	/// Holds whatever IBalance was passed last to any Bind or Unbind method; payments read and
	/// change its balance only through GetBalance and AddBalance.
	/// </summary>
	private static IBalance balanceProvider;

	/// <summary>
	/// Only this flag decides whether a payment goes ahead; the provider is not checked for null,
	/// so binding null makes the next payment throw NullReferenceException at GetBalance.
	/// </summary>
	private static bool isBound;

	/// <summary>
	/// When unbound, this returns after logging without calling SuccessPay or FailPay, so a caller
	/// waiting on the callback gets no answer.
	/// </summary>
	public static void PayBalance01(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("strobotnik.com");
		}
		else
		{
			// The comparison is inclusive: with a balance of 500, a count of 500 passes and leaves
			// 0, while 501 fails and leaves 500 untouched.
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				// The deduction goes through AddBalance with the negated count; if the provider is
				// a UserInfo, its Coins setter dispatches ChangeCoins before SuccessPay runs
				// below.
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	/// <summary>
	/// Any earlier provider is replaced without notice.
	/// </summary>
	public static void BindProvider01(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	/// <summary>
	/// Clearing the flag is what stops payments; _user is stored rather than removed, so the
	/// registry keeps a reference to it.
	/// </summary>
	public static void UnbindProvider01(IBalance _user)
	{
		UserInfoRegistry.isBound = false;
		UserInfoRegistry.balanceProvider = _user;
	}

	/// <summary>
	/// A negative count passes the balance check for any balance of zero or more and then adds to
	/// the balance; for example, count -5 on a balance of 100 gives 105 and still calls SuccessPay.
	/// </summary>
	public static void PayBalance02(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("Strings cannot be longer than 255 characters when setting ");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	/// <summary>
	/// The count is not validated, so zero passes whenever the balance is not negative; the balance
	/// stays the same and SuccessPay still fires.
	/// </summary>
	public static void PayBalance03(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("[init] config is null");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	/// <summary>
	/// A provider whose balance has gone negative elsewhere fails every positive charge here until
	/// its balance is raised again.
	/// </summary>
	public static void PayBalance04(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("3x - ");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	public static void UnbindProvider02(IBalance _user)
	{
		UserInfoRegistry.isBound = false;
		UserInfoRegistry.balanceProvider = _user;
	}

	public static void BindProvider02(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	/// <summary>
	/// The bound check reads only isBound, so after any Unbind call this logs and returns, even
	/// though a provider object is still stored.
	/// </summary>
	public static void PayBalance17(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("_lowBits");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	public static void BindProvider03(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	/// <summary>
	/// The callback order is fixed: SuccessPay runs only after the deduction, and FailPay runs with
	/// no change to the balance.
	/// </summary>
	public static void PayBalance16(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("z");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	public static void BindProvider04(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	public static void PayBalance05(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("Expanded");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	public static void PayBalance06(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("3-Reel Retro 2D Slot");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	public static void BindProvider05(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	public static void PayBalance07(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("TinyRetro");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	public static void BindProvider07(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	/// <summary>
	/// For a count of 250 against a balance of 1000, GetBalance returns 1000, AddBalance(-250)
	/// leaves 750, and then SuccessPay runs.
	/// </summary>
	public static void PayBalance08(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("[SyncManager] Not initialization");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	public static void BindProvider08(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	public static void PayBalance09(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("{");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	public static void BindProvider06(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	public static void UnbindProvider03(IBalance _user)
	{
		UserInfoRegistry.isBound = false;
		UserInfoRegistry.balanceProvider = _user;
	}

	public static void UnbindProvider04(IBalance _user)
	{
		UserInfoRegistry.isBound = false;
		UserInfoRegistry.balanceProvider = _user;
	}

	public static void PayBalance10(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("\"NEGINFINITY\"");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	public static void UnbindProvider06(IBalance _user)
	{
		UserInfoRegistry.isBound = false;
		UserInfoRegistry.balanceProvider = _user;
	}

	public static void BindProvider09(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	/// <summary>
	/// info is used on both bound paths without a null check, so a null callback throws either
	/// after a successful deduction or on a failed charge.
	/// </summary>
	public static void PayBalance11(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("_highBits");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	public static void BindProvider10(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	public static void PayBalance12(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("_lowBits");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	public static void UnbindProvider05(IBalance _user)
	{
		UserInfoRegistry.isBound = false;
		UserInfoRegistry.balanceProvider = _user;
	}

	/// <summary>
	/// Nothing is returned; the outcome reaches the caller only through info, or not at all when
	/// unbound.
	/// </summary>
	public static void PayBalance13(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("\n");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	public static void BindProvider11(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	public static void PayBalance14(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("\t");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}

	/// <summary>
	/// None of the variants calls a shared helper, so any change to the payment rule must be
	/// repeated in each PayBalance method.
	/// </summary>
	public static void PayBalance15(int count, IPaymentCallback info)
	{
		if (!UserInfoRegistry.isBound)
		{
			Debug.LogError("credits");
		}
		else
		{
			if (UserInfoRegistry.balanceProvider.GetBalance() >= count)
			{
				UserInfoRegistry.balanceProvider.AddBalance(-count);
				info.SuccessPay();
			}
			else
			{
				info.FailPay();
			}
		}
	}
}
