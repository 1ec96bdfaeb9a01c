/*
 * Shows the child "img" only while the screen is taller than wide. Orientation is rechecked every
 * frame.
 */
using UnityEngine;

namespace SlotCore {
	public class SlotLoader : MonoBehaviour {
		private GameObject portraitImage;
		private bool isPortrait;

		private void Awake() {
			// FindChild returns null without a child named "img", and .gameObject then throws.
			portraitImage = transform.FindChild("img")
				.gameObject;
			isPortrait = Screen.width < Screen.height;
			portraitImage.SetActive(isPortrait);
		}

		// Update is called once per frame
		private void Update() {
			// SetActive is called only when the orientation flips, not on every frame.
			if (isPortrait != Screen.width < Screen.height) {
				isPortrait = Screen.width < Screen.height;
				portraitImage.SetActive(isPortrait);
			}
		}
	}
}
