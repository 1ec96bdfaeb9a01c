/*
 * Serializable data holder for one slot symbol's settings, with no behavior.
 */
using UnityEngine;

[System.Serializable]
public class SlotSymbolInfo {
	public bool isWild;
	public int clampPerReel;
	public int clampTotal;
	public int symbolIndex; 
	public bool perReelFrequency;
}
