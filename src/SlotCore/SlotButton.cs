using System;
using UnityEngine;

namespace SlotCore {
	/// <summary>
	/// A clickable sprite button. OnClick runs on a click while interactable; Activate, Disable,
	/// SetIdle and ResetAuto only change its look, so a disabled-looking button still clicks.
	/// </summary>
	public class SlotButton : MonoBehaviour {
		public Action OnClick;
		public bool interactable = true;
		string look = "idle";

		void OnMouseDown() {
			if (interactable && OnClick != null) {
				OnClick();
			}
		}

		public void Activate() {
			look = "active";
		}

		public void Disable() {
			look = "disabled";
		}

		public void SetIdle() {
			look = "idle";
		}

		public void ResetAuto() {
			SetIdle();
		}

		public override string ToString() {
			return "button " + look + (interactable ? "" : " (locked)");
		}
	}
}
