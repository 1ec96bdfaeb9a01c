/*
 * Stores reel values, line count, coin value and position as plain get/set properties. The extra
 * methods only read these fields back: the array getters return the reel values and the count
 * getters return the line count.
 */
namespace SlotCore {
	public class ReelState {
		int[] reelValues;
		int lineCount;
		int coinValue;
		int position;

		public int CoinValue {
			get { return coinValue; }
			set { coinValue = value; }
		}

		public int LineCount {
			get { return lineCount; }
			set { lineCount = value; }
		}

		/// <summary>
		/// The setter keeps the caller's array reference, so later edits to that array show through
		/// here.
		/// </summary>
		public int[] ReelValues {
			get { return reelValues; }
			set { reelValues = value; }
		}

		public int Position {
			get { return position; }
			set { position = value; }
		}

		public int[] GetReelValues() { return reelValues; }
		/// <summary>
		/// GetBetRates returns the same reelValues array as the other array getters.
		/// </summary>
		public int[] GetBetRates() { return reelValues; }
		public int[] LoadReelValues() { return reelValues; }
		public int[] PeekReelValues() { return reelValues; }
		/// <summary>
		/// Each of these six methods returns the same lineCount field.
		/// </summary>
		public int QueryLineCount() { return lineCount; }
		public int PeekLineCount() { return lineCount; }
		public int ObtainLineCount() { return lineCount; }
		public int FetchLineCount() { return lineCount; }
		public int GetLineCount() { return lineCount; }
		public int LookupLineCount() { return lineCount; }
	}
}
