/// <summary>
/// Enumerates three positions with explicit integer values zero to two.
/// </summary>
public enum Position
{
    Middle = 0,
    Bottom = 1,
    Bottom02 = 2
}
