namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    /// <summary>
    ///     Represents one of the parameters of a parameter stack
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// Only driver code can create these. The id and name are fixed together when the parameter
        /// is created.
        /// </summary>
        internal Parameter(long parameterId, string parameterName)
        {
            this.ParameterId = parameterId;
            this.ParameterName = parameterName;
        }

        public string ParameterName { get; set; }

        public long ParameterId { get; set; }
    }
}
