/// <summary>
/// Choices carried from the menus into a level: the chosen car's name, as the clone shown in car
/// selection is named, and its 1-based slot in the car unlock string.
/// </summary>
public class GameValues
{
    internal static string mstrCarSelected;
    internal static int miIndexCarSelected;
}
