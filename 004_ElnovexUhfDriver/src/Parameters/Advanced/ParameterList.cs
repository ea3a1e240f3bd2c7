using System.Collections.Generic;
using System.Linq;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    /// <summary>
    /// The reader's advanced parameters the parameter view offers for GetParameterById/SetParameterById,
    /// one for each id of AdvancedParameterIds_BIS_U6127 under its name there.
    /// </summary>
    public static class ParameterList
    {
        public static readonly List<Parameter> Parameters = typeof(AdvancedParameterIds_BIS_U6127).GetFields()
            .Select(f => new Parameter(System.Convert.ToInt64(f.GetValue(null)), f.Name)).ToList();
    }
}
