/// <summary>
/// One requirement of a level: so many donuts of one type. GameFlowManager keys a dictionary on
/// it, so equality stays by reference.
/// </summary>
[System.Serializable]
public class WinCondition
{
    public DonutType type;
    public int number;
}
