// Replacement for the slot-machine library's Slot behaviour, which can't be had here. It really
// spins: each cell is drawn by the reel's symbol weights with the chosen random source, the played
// lines are paid by SlotCompute, and the static events report the wins, as the game expects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

public class Slot : MonoBehaviour
{
	public List<SlotSymbolInfo> symbols;
	/// <summary>One per reel: the weight of each symbol on that reel.</summary>
	public List<FrequencyWrapper> frequencies;
	/// <summary>One per symbol: pays[k] is the pay per bet unit for k + 1 in a row.</summary>
	public List<PaysWrapper> pays;
	/// <summary>positions[reel] is the row the line crosses on that reel.</summary>
	public List<LinesWrapper> lines;
	public List<aSlot.BetsWrapper> bets;
	public RandomSource randomSource;
	public int reelCount = 5;
	public int rowCount = 3;
	public float spinTime = 1f;
	public float snapTime = 0.2f;
	public float winTime = 1f;

	public SpinState state;
	public SlotMath refs;
	/// <summary>The symbols shown: result[reel][row].</summary>
	public int[][] result;

	public static event Action<PayLine, bool> OnLineWin;
	public static event Action<GridPosition, int> AfterSpin;

	System.Random random;

	public static void AddAfterSpin(Action<GridPosition, int> handler) { AfterSpin += handler; }
	public static void RemoveAfterSpin(Action<GridPosition, int> handler) { AfterSpin -= handler; }

	void Awake()
	{
		refs.Credits = GetComponent<SlotCredits>();
		refs.Wins = GetComponent<SlotWins>();
		refs.Compute = GetComponent<SlotCompute>();
		refs.Lines = GetComponent<SlotLines>();
		random = randomSource == RandomSource.RngMersenneTwister ? new MersenneTwister() : new System.Random();
	}

	/// <summary>
	/// Starts a spin; refused (false) unless the reels are idle. The flag's meaning in the library
	/// is not known here, so this replacement does not use it.
	/// </summary>
	public bool spin(bool flag)
	{
		if (state != SpinState.idle)
		{
			return false;
		}
		state = SpinState.spinning;
		StartCoroutine(Spinning());
		return true;
	}

	public bool QuickSpin(bool flag) { return spin(flag); }
	public bool BonusSpin(bool flag) { return spin(flag); }

	public void ResetWin()
	{
		refs.Wins.Keep(new List<PayLine>());
		refs.Lines.hideWinLines();
	}

	IEnumerator Spinning()
	{
		ResetWin();
		result = new int[reelCount][];
		for (int reel = 0; reel < reelCount; reel++)
		{
			result[reel] = new int[rowCount];
			for (int row = 0; row < rowCount; row++)
			{
				result[reel][row] = Draw(frequencies[reel].freq);
			}
		}
		yield return new WaitForSeconds(spinTime);
		state = SpinState.snapping;
		yield return new WaitForSeconds(snapTime);
		List<PayLine> won = refs.Compute.Evaluate(this);
		refs.Wins.Keep(won);
		if (won.Count > 0)
		{
			state = SpinState.playingwins;
			for (int i = 0; i < won.Count; i++)
			{
				if (OnLineWin != null) OnLineWin(won[i], i == won.Count - 1);
			}
			yield return new WaitForSeconds(winTime);
		}
		state = SpinState.idle;
		if (AfterSpin != null) AfterSpin(new GridPosition { totalWin = refs.Wins.total }, won.Count);
	}

	/// <summary>A symbol index, each as likely as its weight.</summary>
	int Draw(List<int> weights)
	{
		int total = 0;
		foreach (int w in weights) total += w;
		int roll = randomSource == RandomSource.RngCryptoServiceProvider ? RandomNumberGenerator.GetInt32(total) : random.Next(total);
		int symbol = 0;
		while (roll >= weights[symbol])
		{
			roll -= weights[symbol];
			symbol++;
		}
		return symbol;
	}

	public override string ToString()
	{
		if (result == null || state == SpinState.spinning) return state.ToString();
		List<string> rows = new List<string>();
		for (int row = 0; row < rowCount; row++)
		{
			List<string> cells = new List<string>();
			for (int reel = 0; reel < reelCount; reel++) cells.Add(result[reel][row].ToString());
			rows.Add(string.Join(" ", cells));
		}
		return state + ", reels " + string.Join(" / ", rows);
	}
}
