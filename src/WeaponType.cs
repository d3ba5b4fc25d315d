/// <summary>
/// An enum that declares no values; without a cast its only value is the default, 0.
/// </summary>
public enum WeaponType
{
}
