/// <summary>
/// The ammunition data in use.
/// </summary>
public static class Ammos
{
    public static BulletData ammoData = new BulletData();
}
