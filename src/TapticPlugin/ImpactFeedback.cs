/*
 * Lists three impact feedback strengths; trigger_donen_top passes Medium to TapticManager.Impact.
 */
namespace TapticPlugin
{
    public enum ImpactFeedback
    {
        Light,
        Medium,
        Heavy
    }
}
