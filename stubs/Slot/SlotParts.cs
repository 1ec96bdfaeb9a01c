// Replacement for the slot-machine library's parts that sit beside Slot on its GameObject
// (SlotCredits, SlotLines, SlotWins, SlotCompute, PayLine), which can't be had here.
using System.Collections.Generic;
using UnityEngine;

/// <summary>One won line: its index in Slot.lines, the paying symbol, how many in a row, the pay.</summary>
public class PayLine
{
	public int linesWon;
	public int symbol;
	public int count;
	public int pay;

	public override string ToString() { return "line " + (linesWon + 1) + ": " + count + " x symbol " + symbol + " pays " + pay; }
}

/// <summary>The bet per line, the lines played and the credits the slot was given.</summary>
public class SlotCredits : MonoBehaviour
{
	public int betPerLine = 1;
	public int linesPlayed = 1;
	public int credits;

	public void SetCredit(int amount)
	{
		credits = amount;
	}

	public void SetLocalData(int amount) { SetCredit(amount); }
	public void depositCredits(int amount) { SetCredit(amount); }

	/// <summary>One more line, wrapping from the last line back to 1.</summary>
	public void incLinesPlayed()
	{
		linesPlayed = linesPlayed % GetComponent<Slot>().lines.Count + 1;
	}

	public void cycleLinesPlayed() { incLinesPlayed(); }

	public override string ToString() { return "bet " + betPerLine + " x " + linesPlayed + " lines"; }
}

/// <summary>Which lines are drawn: the played lines, single lines and the won lines.</summary>
public class SlotLines : MonoBehaviour
{
	List<int> shown = new List<int>();
	List<int> winShown = new List<int>();

	/// <summary>Shows the first count lines.</summary>
	public void displayLines(int count)
	{
		shown.Clear();
		for (int i = 0; i < count; i++) shown.Add(i);
	}

	public void previewLines(int count) { displayLines(count); }

	public void displayLine(int index)
	{
		if (!shown.Contains(index)) shown.Add(index);
	}

	public void displayWinLines(int index)
	{
		if (!winShown.Contains(index)) winShown.Add(index);
	}

	public void flashLines(int index) { displayWinLines(index); }
	public void showWinLines(int index) { displayWinLines(index); }

	public void hideLines() { shown.Clear(); }
	public void hideWinLines() { winShown.Clear(); }

	public override string ToString()
	{
		if (shown.Count == 0 && winShown.Count == 0) return "no lines";
		return "lines " + Numbers(shown) + (winShown.Count == 0 ? "" : ", won " + Numbers(winShown));
	}

	static string Numbers(List<int> indexes)
	{
		List<string> numbers = new List<string>();
		foreach (int i in indexes) numbers.Add((i + 1).ToString());
		return string.Join(" ", numbers);
	}
}

/// <summary>The lines won by the last spin and their total.</summary>
public class SlotWins : MonoBehaviour
{
	public List<PayLine> lines = new List<PayLine>();
	public int total;

	public void Keep(List<PayLine> won)
	{
		lines = won;
		total = 0;
		foreach (PayLine line in won) total += line.pay;
	}

	public override string ToString() { return total == 0 ? "no win" : "won " + total + " (" + string.Join("; ", lines) + ")"; }
}

/// <summary>
/// Pays the played lines of the reels shown. A line pays from the leftmost reel for the symbols in
/// a row; a wild stands for any symbol, the first other symbol decides, and a line of wilds only
/// is paid as the wild. The pay is the symbol's pay for that count times the bet per line.
/// </summary>
public class SlotCompute : MonoBehaviour
{
	public List<PayLine> Evaluate(Slot slot)
	{
		List<PayLine> won = new List<PayLine>();
		SlotCredits credits = slot.refs.Credits;
		for (int i = 0; i < credits.linesPlayed && i < slot.lines.Count; i++)
		{
			List<int> rows = slot.lines[i].positions;
			int symbol = -1;
			int count = 0;
			for (int reel = 0; reel < rows.Count; reel++)
			{
				int cell = slot.result[reel][rows[reel]];
				if (!slot.symbols[cell].isWild)
				{
					if (symbol >= 0 && cell != symbol) break;
					symbol = cell;
				}
				count++;
			}
			if (symbol < 0) symbol = slot.result[0][rows[0]];
			int pay = slot.pays[symbol].pays[count - 1] * credits.betPerLine;
			if (pay > 0) won.Add(new PayLine { linesWon = i, symbol = symbol, count = count, pay = pay });
		}
		return won;
	}
}
