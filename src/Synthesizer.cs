/// <summary>
/// Marks the synthesizer building; Player opens its panel when it is looked at and E is pressed.
/// </summary>
public class Synthesizer : UnityEngine.MonoBehaviour
{
}
