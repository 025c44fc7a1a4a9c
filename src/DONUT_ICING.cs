/// <summary>
/// NONE comes first because a new donut is plain.
/// </summary>
public enum DONUT_ICING
{
    NONE,
    PINK,
    GREEN,
    BLUE
}
