// Stand-in for the haptic feedback plug-in's HapticFeedbackType: the strengths the game passes to
// DeviceUtils.doVibrate.
public enum HapticFeedbackType
{
    Light,
    Medium
}
