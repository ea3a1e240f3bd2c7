namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Class representing Sel, Session and Target values
	/// </summary>
	public class SelSessionAndTargetInfo
	{
		/// <summary>
		/// Sel flag Value
		/// </summary>
		public int QuerySel { get; set; }

		/// <summary>
		/// Session flag value
		/// </summary>
		public int QuerySession { get; set; }

		/// <summary>
		/// Inventoried flag value
		/// </summary>
		public TargetEnum QueryTarget { get; set; }
	}
}
