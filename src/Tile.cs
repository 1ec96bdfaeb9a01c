using UnityEngine;
using Holoville.HOTween;
public class Tile : MonoBehaviour {
	public int idx;
	public Sprite[] symbols;
	public SpriteRenderer spriteRenderer;
	/// <summary>
	/// Height of one slot of the strip: slot i sits at y = -i * step.
	/// </summary>
	public float step = 1f;
	public float duration = 0.5f;
	
	public void MoveTo (int slot){
		transform.localPosition = SlotPosition(slot);
	}
	
	public void SetTileType (int type){
		spriteRenderer.sprite = symbols[type];
	}
	
	public void TweenMoveTo (int slot, EaseType ease){
		HOTween.To(transform, duration, new TweenParms().Prop("localPosition", SlotPosition(slot)).Ease(ease));
	}
	
	Vector3 SlotPosition (int slot){
		return new Vector3(transform.localPosition.x, -slot * step, transform.localPosition.z);
	}
}
