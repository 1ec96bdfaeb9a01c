/*
 * Holds one player's local profile (login counters, install date, opened game ids, a bonus time
 * value and the coin balance) and serves that balance through IBalance. The constructor subscribes
 * to the OpenGames and SuccessBuy events, and ClearUser removes both listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserInfo : IBalance
{
	private int _countLoginDemo;

	private int _countLoginCasino;

	private int _countLoginThisDay;

	private int _currentDayOfYear;

	private string _installDate = string.Empty;

	/// <summary>
	/// New users start with 10000 coins; this initial value is set on the field directly, so no
	/// ChangeCoins event is sent for it.
	/// </summary>
	private int _coins = 10000;

	private List<int> _openGamesIds = new List<int>();

	/// <summary>
	/// Starts at -1; only the setter below changes it.
	/// </summary>
	private int _timeClickBonus = -1;

	private string _registerURL = string.Empty;

	public string InstallDate
	{
		get
		{
			return this._installDate;
		}
		set
		{
			this._installDate = value;
		}
	}

	public int Coins
	{
		get
		{
			return this._coins;
		}
		set
		{
			// Every write sends ChangeCoins with the new total, including writes made through
			// AddBalance and SetBalance.
			this._coins = value;
			EventDispatcher.Dispatch(EventDispatcher.ChangeCoins, this._coins);
		}
	}

	public List<int> OpenGamesIds
	{
		get
		{
			return this._openGamesIds;
		}
		set
		{
			this._openGamesIds = value;
		}
	}

	public int CountLoginDemo
	{
		get
		{
			return this._countLoginDemo;
		}
		set
		{
			this._countLoginDemo = value;
		}
	}

	public int CountLoginCasino
	{
		get
		{
			return this._countLoginCasino;
		}
		set
		{
			this._countLoginCasino = value;
		}
	}

	public int CountLoginThisDay
	{
		get
		{
			return this._countLoginThisDay;
		}
		set
		{
			this._countLoginThisDay = value;
		}
	}

	public int CurrentDayOfYear
	{
		get
		{
			return this._currentDayOfYear;
		}
		set
		{
			this._currentDayOfYear = value;
		}
	}

	public int TimeClickBonus
	{
		get
		{
			return this._timeClickBonus;
		}
		set
		{
			this._timeClickBonus = value;
		}
	}

	public string RegisterURL
	{
		get
		{
			return this._registerURL;
		}
		set
		{
			this._registerURL = value;
		}
	}

	public UserInfo()
	{
		Debug.LogError("create user");
		EventDispatcher.AddListener(EventDispatcher.OpenGames, new EventDispatcher.EventCallback(this.OpenGames));
		EventDispatcher.AddListener(EventDispatcher.SuccessBuy, new EventDispatcher.EventCallback(this.AddCoins));
	}

	public void ClearUser()
	{
		EventDispatcher.RemoveListener(EventDispatcher.SuccessBuy, new EventDispatcher.EventCallback(this.AddCoins));
		EventDispatcher.RemoveListener(EventDispatcher.OpenGames, new EventDispatcher.EventCallback(this.OpenGames));
	}

	public int GetBalance()
	{
		return this.Coins;
	}

	/// <summary>
	/// A negative count subtracts, and no floor is applied, so the balance can drop below zero.
	/// </summary>
	public void AddBalance(int count)
	{
		this.Coins += count;
	}

	public void SetBalance(int count)
	{
		this.Coins = count;
	}

	/// <summary>
	/// The event payload is ignored and a flat 10000 is added per SuccessBuy: a balance of 10000
	/// becomes 20000, and ChangeCoins fires with 20000.
	/// </summary>
	private void AddCoins(object data)
	{
		this.Coins += 10000;
	}

	/// <summary>
	/// The payload is unboxed as int, so any other payload type throws InvalidCastException; an id
	/// already in the list is not added a second time.
	/// </summary>
	private void OpenGames(object info)
	{
		int item = (int)info;
		if (!this.OpenGamesIds.Contains(item))
		{
			this.OpenGamesIds.Add(item);
		}
	}
}
