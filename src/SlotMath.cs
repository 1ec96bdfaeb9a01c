/// <summary>
/// Groups credits, wins, compute and lines data in one value; assigning it copies all four fields.
/// </summary>
public struct SlotMath
{
	public SlotCredits Credits;
	public SlotWins Wins;
	public SlotCompute Compute;
	public SlotLines Lines;
}
