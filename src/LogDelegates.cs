/// <summary>
/// Static delegates through which the GUI reports level results to Analytics. Times are whole
/// minutes since the level loaded.
/// </summary>
public class LogDelegates
{
    public delegate void LevelCompletedLog(int _iLevel, int _iTime, bool _bIsNext);
    public delegate void LevelFailedLog(int _iLevel, int _iTime, bool _bIsReplay);
    public delegate void LevelLeftLog(int _iLevel, int _iTime);

    public static LevelCompletedLog mdelLevelCompletedLog;
    public static LevelFailedLog mdelLevelFailedLog;
    public static LevelLeftLog mdelLevelLeftLog;
}
