/*
 * Pairs an integer value with a display string as two plain auto-properties that have no checks.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.Driver.Parameters;
using Elnovex.Uhf.UhfManager.Infrastructure;


namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
	public class SessionPresentationModel
	{
		/// <summary>
		/// Nothing here limits the range, so any int is kept as given, and the text stays null
		/// until it is set.
		/// </summary>
		public int Value { get; set; }
		public string DisplayName { get; set; }
	}
}
