/// <summary>
/// Marks the level traveler building; Player opens the level select panel when it is looked at and E
/// is pressed.
/// </summary>
public class LevelTraveler : UnityEngine.MonoBehaviour
{
}
