/// <summary>
/// Serializable class with no fields; it saves and shows nothing.
/// </summary>
[System.Serializable]
public class RampObject_Impact_Data
{
}
