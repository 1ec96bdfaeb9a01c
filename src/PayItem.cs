/*
 * Holds references to one UI entry's image and text labels.
 */
using UnityEngine;
using UnityEngine.UI;
public class PayItem : MonoBehaviour {
	public Image sprite;
	public Text[] labels;
}
