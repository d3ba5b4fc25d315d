/// <summary>
/// Block and Columns choose the layout a ramp's objects are made in.
/// </summary>
public static class Rampobjects_Maker
{
    public enum RampColums_Maker
    {
        Block,
        Columns
    }
}
