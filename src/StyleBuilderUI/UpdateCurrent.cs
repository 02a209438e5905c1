namespace StyleBuilderUI
{
	/// <summary>
	/// A notice with OK only, for a check that finds nothing newer.
	/// </summary>
	public class UpdateCurrent : MessageDialog
	{
		public UpdateCurrent()
			: base(Module1.afa("Check for Update"), Module1.afa("This version is current."), false)
		{
		}
	}
}
