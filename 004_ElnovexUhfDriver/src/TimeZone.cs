using Elnovex.Uhf.Driver.Parameters.Normal;
using System.Text;
