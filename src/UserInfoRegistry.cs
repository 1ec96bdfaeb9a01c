using UnityEngine;

/// <summary>
/// All Bind, Unbind and Pay variants share one static provider and flag. The most recent Bind or
/// Unbind call, whatever its number, decides whether every PayBalance method can charge.
/// </summary>
public class UserInfoRegistry
{
	private static IBalance balanceProvider;

	private static bool isBound;

	/// <summary>
	/// Charges count coins from the bound provider. When nothing is bound it only logs, and the
	/// callback gets neither SuccessPay nor FailPay.
	/// </summary>
	public static void PayBalance01(int count, IPaymentCallback info)
	{
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("strobotnik.com");
		}
		else
		{
			// The check uses >=, so a cost equal to the balance succeeds and leaves zero. For
			// example, a balance of 500 and a count of 500 pay and leave 0.
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
			{
				// The balance is reduced before SuccessPay, so the callback already sees the new
				// balance.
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
	/// Sets the flag every PayBalance method tests, and stores the provider they read and charge.
	/// </summary>
	public static void BindProvider01(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	/// <summary>
	/// Clears the flag but still stores the given provider. That provider stays unused until the
	/// next Bind call, because every Pay method tests isBound before touching it.
	/// </summary>
	public static void UnbindProvider01(IBalance _user)
	{
		UserInfoRegistry.isBound = false;
		UserInfoRegistry.balanceProvider = _user;
	}

	/// <summary>
	/// Same check and charge as PayBalance01. Only the text logged when unbound differs.
	/// </summary>
	public static void PayBalance02(int count, IPaymentCallback info)
	{
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("Strings cannot be longer than 255 characters when setting ");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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

	public static void PayBalance03(int count, IPaymentCallback info)
	{
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("[init] config is null");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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

	public static void PayBalance04(int count, IPaymentCallback info)
	{
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("3x - ");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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
	/// Same as UnbindProvider01: payments stop, but the provider is still stored.
	/// </summary>
	public static void UnbindProvider02(IBalance _user)
	{
		UserInfoRegistry.isBound = false;
		UserInfoRegistry.balanceProvider = _user;
	}

	/// <summary>
	/// Same as BindProvider01. Any numbered Bind enables every numbered Pay method.
	/// </summary>
	public static void BindProvider02(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	public static void PayBalance17(int count, IPaymentCallback info)
	{
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("_lowBits");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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

	public static void PayBalance16(int count, IPaymentCallback info)
	{
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("z");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("Expanded");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("3-Reel Retro 2D Slot");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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

	static UserInfoRegistry()
	{
	}

	public static void BindProvider05(IBalance _user)
	{
		UserInfoRegistry.isBound = true;
		UserInfoRegistry.balanceProvider = _user;
	}

	public static void PayBalance07(int count, IPaymentCallback info)
	{
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("TinyRetro");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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

	public static void PayBalance08(int count, IPaymentCallback info)
	{
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("[SyncManager] Not initialization");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("{");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("\"NEGINFINITY\"");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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

	public static void PayBalance11(int count, IPaymentCallback info)
	{
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("_highBits");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("_lowBits");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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

	public static void PayBalance13(int count, IPaymentCallback info)
	{
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("\n");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("\t");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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

	public static void PayBalance15(int count, IPaymentCallback info)
	{
		bool flag = !UserInfoRegistry.isBound;
		if (flag)
		{
			Debug.LogError("credits");
		}
		else
		{
			bool flag2 = UserInfoRegistry.balanceProvider.GetBalance() >= count;
			if (flag2)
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

	public UserInfoRegistry()
	{
	}
}
