/*
 * Holds a column, row, linePlay and betValue as public mutable fields.
 */
namespace SlotCore {
	public class ValuePair {
		public int Column;
		public int Row;
		public int linePlay;
		public int betValue;
	}
}
