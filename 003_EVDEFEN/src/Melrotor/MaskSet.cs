namespace Melrotor
{
	/// <summary>
	/// The MaskValue bits set so far (bosses beaten, shares done); bits are only added, with OR.
	/// GameData keeps it in step with the model's int mask, which the save file holds.
	/// </summary>
	public class MaskSet
	{
		private MaskValue mask;

		public MaskValue GetValue()
		{
			return mask;
		}

		public bool HasValue(MaskValue value)
		{
			return (mask & value) == value;
		}

		public void SetValue(MaskValue value)
		{
			mask |= value;
		}
	}
}
