using System;
using System.Collections.ObjectModel;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
	/// <summary>
	/// Class representing the hardware version information returned from the reader.
	/// </summary>
	public class HardwareVersionInfo
	{
		/// <summary>
		/// Type of the CPU module
		/// </summary>
		public string CpuModuleID { get; set; }

		/// <summary>
		/// Type of the power amplifier module
		/// </summary>
		public string PAModuleID { get; set; }

		/// <summary>
		/// List of IO modules
		/// </summary>
		public Collection<string> IOModuleIDs { get; set; }
	}
}
