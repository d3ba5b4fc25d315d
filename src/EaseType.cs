/// <summary>
/// Easing choices. Linear, the only value, is 0 and so the default.
/// </summary>
public enum EaseType
{
    Linear
}
