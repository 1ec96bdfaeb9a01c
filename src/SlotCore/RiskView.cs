/*
 * Drives the gamble screen. Show activates it, prints the current amount and double that amount,
 * and draws past results onto the history card slots. It also resets the main card to the first
 * sprite. ShowCard and Close are called afterwards, and the button properties expose the controls
 * to outside handlers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SlotCore {
	public class RiskView : MonoBehaviour {
		[SerializeField]
		Sprite[] iconsCard;
		[SerializeField]
		SpriteRenderer[] cards;
		[SerializeField]
		SlotButton btnBlackCard;
		[SerializeField]
		SlotButton btnRedCard;
		[SerializeField]
		SlotButton btnClose;
		[SerializeField]
		SpriteRenderer mainCard;
		[SerializeField]
		TextMesh txtCurrentMoney;
		[SerializeField]
		TextMesh txtNextMoney;

		public TextMesh CurrentMoneyText {
			get { return txtCurrentMoney; }
		}

		public void Show(int amount, List<int> history) {
			gameObject.SetActive(true);
			txtCurrentMoney.text = "Gamble Amount\n" + amount;
			NextMoneyText.text = "Gamble to Win\n" + amount * 2;
			ShowHistory(history);
			// iconsCard[0] is the face shown before any card is revealed.
			mainCard.sprite = iconsCard[0];
		}

		public SlotButton BlackCardButton {
			get { return btnBlackCard; }
		}

		public SlotButton RedCardButton {
			get { return btnRedCard; }
		}

		public void Close() {
			gameObject.SetActive(false);
		}

		private void ShowHistory(List<int> history) {
			int i = 0;
			// Walks history from newest to oldest and fills cards from index 0. For example,
			// history [1,0,1] with two slots sets cards[0] from history[2] and cards[1] from
			// history[1]. Slots beyond the history count keep their previous sprites.
			for (int k = history.Count - 1; k >= 0; k--) {
				if (i + 1 > cards.Length) {
					break;
				}
				// A result of 1 maps to iconsCard[1] and any other value maps to iconsCard[2].
				cards[i].sprite = history[k] == 1 ? iconsCard[1] : iconsCard[2];
				i++;
			}
		}

		public void ShowCard(int card) {
			// card indexes iconsCard directly and must be within its length.
			mainCard.sprite = iconsCard[card];
		}

		public TextMesh NextMoneyText {
			get { return txtNextMoney; }
		}

		public SlotButton CloseButton {
			get { return btnClose; }
		}
	}
}
