/// <summary>
/// The star values equal their star counts: GameFlowManager rates with (LevelState)(3 - i) and
/// Cells and GameWinPopUp read (int)state as the number of stars.
/// </summary>
public enum LevelState
{
    UNFINISHED = 0,
    ONE_STAR = 1,
    TWO_STAR = 2,
    THREE_STAR = 3,
    LOCKED
}
