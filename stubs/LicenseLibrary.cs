// Stand-in for the native licence library, which cannot be had here. It opens no licence file
// and refuses every write, so no licence is ever valid with it.
unsafe public static partial class Module1
{
	/// <summary>
	/// Closes a licence file handle. There is never an open one.
	/// </summary>
	public static int pp_lfclose(int handle)
	{
		return 0;
	}

	/// <summary>
	/// Writes the evaluation minutes left. Always refused (non-zero).
	/// </summary>
	public static int pp_setevalminutes(int handle, int minutes)
	{
		return 1;
	}
}
