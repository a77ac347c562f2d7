/// <summary>
/// Holds a single constant string used as an achievement identifier.
/// </summary>
public static class GPGSIds
{
    public const string achievement_good_boy = "ACHIEVEMENT_ID_PLACEHOLDER";
}
