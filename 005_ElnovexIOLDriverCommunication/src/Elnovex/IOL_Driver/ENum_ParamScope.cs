/*
 * Parameter scope codes, stored as int values, for User_Param, System_Param and User_Temp.
 */
namespace Elnovex.IOL_Driver
{
    public enum ENum_ParamScope : int
    {
        User_Param = 74,
        System_Param = 70,
        User_Temp = 71
    }
}
