using UnityEngine;

/// <summary>
/// The achievements reached so far; MainMenu sets them from the saved progress.
/// </summary>
public class LeaderboardManager : MonoBehaviour
{
    public static bool ach1, ach2, ach3, ach4, ach5, ach6, ach7, ach8, ach9, ach10;
    public static bool ach11, ach12, ach13, ach14, ach15, ach16, ach17, ach18, ach19, ach20;
    public static bool ach21, ach22, ach23, ach24, ach25, ach26, ach27;
}
