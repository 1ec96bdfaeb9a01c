/*
 * Serializable holders for bet values, pays with anticipate flags, line positions and per-icon
 * frequencies, so Unity can serialize these lists inside other lists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace aSlot
{
    [System.Serializable]
    public class BetsWrapper
    {
        public int value;
        public bool canBet;
    }
}

[System.Serializable]
public class PaysWrapper
{
    public List<int> pays;

    public List<bool> anticipate;
}

[System.Serializable]
public class LinesWrapper
{
    public List<int> positions;
}

[System.Serializable]
public class FrequencyWrapper
{
    public List<int> freq;

    public FrequencyWrapper(int numIcons)
    {
        freq = new List<int>();
        freq.Capacity = numIcons;
        // Each icon starts at frequency 1, so a new table is uniform; zero icons gives an empty
        // list.
        for (int i = 0; i < numIcons; i++)
        {
            freq.Add(1);
        }
    }
}
