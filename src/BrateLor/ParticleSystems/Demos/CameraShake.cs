/*
 * Declares enums for camera shake settings: how amplitude changes over time and over distance, and
 * whether shake moves position or rotation.
 */
namespace BrateLor.ParticleSystems.Demos
{
    public enum CameraShakeAmplitudeCurve
    {
        Constant,
        FadeInOut25,
        FadeInOut50,
        FadeInOut75
    }

    public enum CameraShakeAmplitudeOverDistanceCurve
    {
        Constant,
        LinearFadeIn,
        LinearFadeOut
    }

    public enum CameraShakeTarget
    {
        Position,
        Rotation
    }
}
