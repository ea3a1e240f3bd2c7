/*
 * Tri-state result for RS-232 settings: Unknown (default zero), Correct or Incorrect.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Interface
{
    public enum Rs232SettingsCorrectnessEnum
    {
        Unknown,
        Correct,
        Incorrect
    }
}
