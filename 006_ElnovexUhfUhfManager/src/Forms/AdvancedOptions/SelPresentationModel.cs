/*
 * Holds an integer value with its display text as two plain settable properties, with no logic of
 * its own.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
	public class SelPresentationModel
	{
		public int Value { get; set; }
		public string DisplayName { get; set; }
	}

}
