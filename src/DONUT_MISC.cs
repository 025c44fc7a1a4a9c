/// <summary>
/// The topping a MiscDistributor hands out; NONE first because a new donut has none.
/// </summary>
public enum DONUT_MISC
{
    NONE,
    SPRINKLES
}
