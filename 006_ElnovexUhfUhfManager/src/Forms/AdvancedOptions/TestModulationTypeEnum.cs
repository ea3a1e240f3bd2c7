/*
 * Three test modulation choices: Off, Random and EN302208; Off is zero.
 */
namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    public enum TestModulationTypeEnum
    {
        Off,
        Random,
        EN302208
    }
}
