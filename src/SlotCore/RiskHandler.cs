using System;
using System.Collections.Generic;

namespace SlotCore {
	/// <summary>
	/// Red/black gamble over a RiskView. A card is drawn for each guess (1 red, 2 black, as the
	/// view's history icons): a right guess doubles the amount and goes on, a wrong one ends with 0,
	/// and Close ends with the amount reached. onResult gets what is to be credited.
	/// </summary>
	public class RiskHandler {
		private RiskView view;
		private List<int> history = new List<int>();
		private int amount;
		private Action<int> onResult;

		/// <summary>
		/// The window stays hidden until a gamble starts.
		/// </summary>
		public RiskHandler(RiskView view) {
			this.view = view;
			view.Close();
		}

		public void StartRisk(int amount, Action<int> onResult) {
			this.amount = amount;
			this.onResult = onResult;
			view.RedCardButton.OnClick = () => Guess(1);
			view.BlackCardButton.OnClick = () => Guess(2);
			view.CloseButton.OnClick = () => Finish(this.amount);
			view.Show(amount, history);
		}

		public void StartRiskCollect(int amount, Action<int> onResult) { StartRisk(amount, onResult); }
		public void StartRiskDouble(int amount, Action<int> onResult) { StartRisk(amount, onResult); }
		public void StartRiskFinal(int amount, Action<int> onResult) { StartRisk(amount, onResult); }
		public void StartRiskGamble(int amount, Action<int> onResult) { StartRisk(amount, onResult); }
		public void StartRiskHalf(int amount, Action<int> onResult) { StartRisk(amount, onResult); }
		public void StartRiskPending(int amount, Action<int> onResult) { StartRisk(amount, onResult); }

		private void Guess(int card) {
			int drawn = UnityEngine.Random.Range(1, 3);
			history.Add(drawn);
			if (drawn != card) {
				Finish(0);
				return;
			}
			amount *= 2;
			view.Show(amount, history);
			// Show puts the card back face down, so the drawn card is turned up after it.
			view.ShowCard(drawn);
		}

		private void Finish(int result) {
			Close();
			onResult(result);
		}

		/// <summary>
		/// Hides the window and unbinds its buttons.
		/// </summary>
		public void Close() {
			view.RedCardButton.OnClick = null;
			view.BlackCardButton.OnClick = null;
			view.CloseButton.OnClick = null;
			view.Close();
		}

		public void CloseWindow() { Close(); }
		public void ExitRiskGame() { Close(); }
		public void Release() { Close(); }
		public void Shutdown() { Close(); }
	}
}
