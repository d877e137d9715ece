namespace DRAVETIA.API
{
	/// <summary>
	/// A request under way; Finished turns true once its callback has run.
	/// </summary>
	public class APITask
	{
		public bool Finished { get; internal set; }
	}
}
