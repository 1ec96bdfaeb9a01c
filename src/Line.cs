/*
 * Shifts a seven-tile row left one slot, wrapping the first tile to the end with a random type,
 * then tweens each tile to its slot.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
public class Line : MonoBehaviour {
	public int idx;
	public Tile[] items;
	public void RollCells (bool linear){
		List<Tile> newlist = new List<Tile>();
		
		int lastIdx = 0;
		int lastPos = 7;
		
		for (int i = 1; i < 7; i++) {
			newlist.Add(items[i]);
			items[i].idx = lastIdx ++;
		}
		
		for (int i = 0; i < 1; i++) {
			newlist.Add(items[i]);
			items[i].idx = lastIdx ++;
			// Placed at slot 7, past the end, so the tween slides it into slot 6.
			items[i].MoveTo(lastPos ++);
			items[i].SetTileType(Random.Range(0, 9) % 9);
		}
		
		items = newlist.ToArray();
		
		for (int i = 0; i < 7; i++) {
			items[i].TweenMoveTo(i, linear ? EaseType.Linear : EaseType.EaseOutBack);
		}
	}
}
