/*
 * Plain holder for two boolean input states, each freely readable and settable.
 */
namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public class InputStates
    {
        public bool Input1State
        {
            get;
            set;
        }

        public bool Input2State
        {
            get;
            set;
        }
    }
}
