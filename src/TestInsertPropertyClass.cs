/// <summary>
/// Serializable class with no members; it stores nothing.
/// </summary>
[System.Serializable]
public class TestInsertPropertyClass
{
}
