using UnityEngine;

namespace SlotCore {
	/// <summary>
	/// The slot scene's sounds. The audio clips are not part of the scripts, so each sound is
	/// logged as "[Sound] ...".
	/// </summary>
	public class GlobalSound : MonoBehaviour {
		public static GlobalSound Instance;

		private void Awake() {
			Instance = this;
		}

		public void PlaySound(SlotCommand command) {
			Debug.Log("[Sound] " + command);
		}

		public void PlayEffect(SlotCommand command) { PlaySound(command); }
		public void PlayLoop(SlotCommand command) { PlaySound(command); }
		public void PlayOnce(SlotCommand command) { PlaySound(command); }
		public void PlayVoice(SlotCommand command) { PlaySound(command); }

		public void StopSound() {
			Debug.Log("[Sound] stop");
		}

		/// <summary>
		/// A refused spin.
		/// </summary>
		public void PlayDenied() {
			Debug.Log("[Sound] denied");
		}

		public void ThereIsNoMoney() { PlayDenied(); }
		public void PlayError() { PlayDenied(); }
	}
}
