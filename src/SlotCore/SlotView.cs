using System;
using System.Collections.Generic;
using UnityEngine;

namespace SlotCore {
	/// <summary>
	/// The slot screen: texts, buttons and the slot. In Start it enters a standard session with
	/// the slot's bet table and lines and the saved player as the balance.
	/// </summary>
	public class SlotView : MonoBehaviour {
		public TextMesh moneyDisplay;
		public TextMesh textMultiply;
		public TextMesh textBet;
		public TextMesh textWin;
		public SlotButton buttonExit;
		public SlotButton spinButton;
		public SlotButton buttonBet;
		public SlotButton buttonMaxBet;
		public SlotButton buttonAuto;
		public SlotButton buttonCollect;
		[SerializeField]
		GameObject autoSpinIndicator;
		[SerializeField]
		Slot slot;
		// lineCounts[i] is the number of lines that lineButtonList[i] selects.
		[SerializeField]
		int[] lineCounts;
		[SerializeField]
		SlotButton[] lineButtonList;

		public Dictionary<int, SlotButton> lineButtons;
		public Action<string> callBackBuy;
		private SlotController controller;

		private void Awake() {
			lineButtons = new Dictionary<int, SlotButton>();
			for (int i = 0; i < lineCounts.Length; i++) {
				lineButtons[lineCounts[i]] = lineButtonList[i];
			}
		}

		private void Start() {
			List<int> values = new List<int>();
			foreach (aSlot.BetsWrapper bet in slot.bets) {
				if (bet.canBet) {
					values.Add(bet.value);
				}
			}
			ReelState rules = new ReelState();
			rules.ReelValues = values.ToArray();
			rules.LineCount = slot.lines.Count;
			controller = new SlotController();
			controller.EnterStandardSession(slot, rules, this, GameCore.Instance.SavedUserInfo);
			controller.SubscribeAllHandlersFive();
		}

		public SlotButton GetButtonExit() {
			return buttonExit;
		}

		public SlotButton GetSpinButton() {
			return spinButton;
		}

		public SlotButton GetButtonBet() {
			return buttonBet;
		}

		public SlotButton GetButtonAuto() {
			return buttonAuto;
		}

		public SlotButton GetButtonCollect() {
			return buttonCollect;
		}

		public TextMesh GetTextBet() {
			return textBet;
		}

		// The bet per line, the same text as GetTextBet.
		public TextMesh GetTextMinibet() {
			return textBet;
		}

		public Dictionary<int, SlotButton> GetLineButtons() {
			return lineButtons;
		}

		/// <summary>
		/// Marks the button of the given line count as selected and the others as idle.
		/// </summary>
		public void SetLine(int line) {
			foreach (var item in lineButtons) {
				if (item.Key == line) {
					item.Value.Activate();
				} else {
					item.Value.SetIdle();
				}
			}
		}

		public void SetSpinInteractable(bool value) {
			spinButton.interactable = value;
		}

		public void SetActiveAutoSpin(bool value) {
			autoSpinIndicator.SetActive(value);
		}

		public void SetAutoStopVisible(bool value) { SetActiveAutoSpin(value); }
		public void SetAutoSpinIndicator(bool value) { SetActiveAutoSpin(value); }

		public void ShowWin(int amount) {
			textWin.text = amount.ToString();
		}

		public void ShowWinAmount(int amount) { ShowWin(amount); }
	}
}
