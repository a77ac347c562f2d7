// Stand-in for the haptics plug-in's TapticManager (a device, not rebuilt): Impact writes the
// strength to the log and keeps the last one.
namespace TapticPlugin
{
    public static class TapticManager
    {
        public static ImpactFeedback? lastImpact;

        public static void Impact(ImpactFeedback feedback)
        {
            lastImpact = feedback;
            UnityEngine.Debug.Log("Taptic impact " + feedback);
        }
    }
}
