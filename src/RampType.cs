/// <summary>
/// Kinds of ramp: collection or execution. Collection is the default, 0.
/// </summary>
public enum RampType
{
    Collection,
    Execution
}
