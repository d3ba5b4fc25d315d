/*
 * Checks the collection weapon, its pooled tool bullets and the upgrade manager. Weapon builds a
 * fresh scene with a weapon at (1, 2, 3) firing a prefab made by BulletPrefab, with power 4, range
 * 5 and the given fire rate and speed. Tests then load, step frames and read the pool, the bullets
 * and the enemy's health.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Kind = UpgradeManager.WeaponTypesEnum;
using Stat = UpgradeManager.UpgradeTypesEnum;

public class WeaponTests
{
    /// <summary>
    /// The prefab's own object is the bullet's pivot. The visual child holds a trigger collider
    /// with a kinematic body for hit contacts.
    /// </summary>
    static GameObject BulletPrefab(string name = "ToolBullet")
    {
        GameObject prefab = Engine.Prefab(name);
        var visual = new GameObject("Visual");
        visual.transform.SetParent(prefab.transform);
        visual.AddComponent<BoxCollider>().isTrigger = true;
        visual.AddComponent<Rigidbody>().isKinematic = true;
        var bullet = prefab.AddComponent<PlayerToolBullet>();
        bullet.toolPivot = prefab;
        bullet.toolVisual = visual;
        return prefab;
    }

    static CollectionWeaponCustom Weapon(float fireRate, float speed)
    {
        Scene.New();
        Scene.Make<GameManager>();
        Scene.Make<UpgradeManager>("UpgradeManager");
        var weapon = Scene.Make<CollectionWeaponCustom>();
        weapon.transform.position = new Vector3(1, 2, 3);
        weapon.weaponDataForCollection = ScriptableObject.CreateInstance<WeaponDataEvdarel>();
        weapon.weaponDataForCollection.bulletPrefab = BulletPrefab();
        weapon.weaponDataForCollection.power = 4;
        weapon.weaponDataForCollection.range = 5;
        weapon.weaponDataForCollection.fireRate = fireRate;
        weapon.weaponObj = Engine.Prefab("Hammer");
        weapon.mass = 2;
        weapon.drag = 0.5f;
        weapon.angularDrag = 0.25f;
        weapon.movementSpeed = speed;
        weapon.rotSpeed = 90;
        weapon.toolCollectedData = 20;
        return weapon;
    }

    [Fact]
    public void WeaponFiresPooledBulletsAndTakesUpgrades()
    {
        CollectionWeaponCustom weapon = Weapon(0.5f, 0);
        int shots = 0;
        weapon.actionOnShooting = () => shots++;
        Scene.Load();
        // Over 1.1 s with fire rate 0.5, the weapon is expected to shoot three times.
        Engine.Run(1.1f);

        Assert.Equal(3, shots);
        PoolingSystemEvdarel pool = weapon.weaponPool;
        Assert.Equal(50, pool.transform.childCount);
        // GetComponentsInChildren skips inactive objects by default, so the three found are the
        // fired bullets among the 50 pooled.
        var fired = pool.GetComponentsInChildren<PlayerToolBullet>();
        Assert.Equal(3, fired.Length);
        Assert.All(fired, b => Assert.Equal(new Vector3(1, 2, 3), b.transform.position));
        Assert.Equal((4, 5f, 0.5f), (weapon.power, weapon.range, weapon.fireRate));

        // Adding 2 to the collection weapon's power upgrade and broadcasting a data change lifts
        // power from 4 to 6.
        weapon.UpgradeManager.IncrementUpgradeValueOf(2, Stat.Power, Kind.CollectionWepaon);
        GameManager.Ins.DataChange();
        Assert.Equal(6, weapon.power);
    }

    [Fact]
    public void ToolFliesItsRangeHitsEnemiesAndReturnsToPool()
    {
        // Fire rate 100 keeps a single bullet in flight. Speed 10 and rotation speed 90 drive the
        // numbers checked below.
        CollectionWeaponCustom weapon = Weapon(100, 10);
        Scene.Make<GameDataManagerEvdarel>().gameData.playerDamageLvl = 3;
        TestBreatheFire enemy = Scene.Make<TestBreatheFire>("Enemy");
        enemy.tag = "Enemy";
        enemy.transform.position = new Vector3(1, 2, 5.5f);
        enemy.Add<BoxCollider>();
        enemy.enemyData.health = 1000;
        Scene.Load();

        PlayerToolBullet bullet = weapon.weaponPool.GetComponentsInChildren<PlayerToolBullet>().Single();
        Rigidbody body = bullet.toolVisual.GetComponent<Rigidbody>();
        Assert.Equal((2f, 0.5f, 0.25f), (body.mass, body.drag, body.angularDrag));
        Assert.Equal("Hammer(Clone)", bullet.toolVisual.transform.GetChild(0).name);
        // After 0.2 s at speed 10, the bullet has moved from z 3 to 5 and the visual has turned 90
        // × 0.2 = 18 degrees. Its hit on the enemy at z 5.5 has cut health from 1000 to 680.
        Engine.Run(0.2f);
        Assert.True(Vector3.Distance(new Vector3(1, 2, 5), bullet.transform.position) < 1e-4f);
        Assert.Equal(18, bullet.toolVisual.transform.localEulerAngles.y, 3);
        Assert.Equal(680, enemy.enemyData.health);

        // By 0.6 s the bullet has flown its range of 5 and shut itself off, with its collider
        // disabled, speeds zeroed and no second hit. The pool then hands the same object back, and
        // reassigning it keeps one hammer under the visual.
        Engine.Run(0.4f);
        Assert.False(bullet.gameObject.activeSelf);
        Assert.InRange(bullet.transform.position.z - 3, 5, 5.21f);
        Assert.False(bullet.toolVisual.GetComponent<Collider>().enabled);
        Assert.Equal((0f, 0f, false), (bullet.movementSpeed, bullet.rotSpeed, bullet.isRunning));
        Assert.Equal(680, enemy.enemyData.health);
        Assert.Same(bullet.gameObject, weapon.weaponPool.InstantiateFromPool());
        bullet.AfterSpawnAssignParameters(0, 5, weapon);
        Engine.Frame();
        Assert.Equal(1, bullet.toolVisual.transform.childCount);
    }

    [Fact]
    public void PoolIsRebuiltOnlyForANewPrefab()
    {
        CollectionWeaponCustom weapon = Weapon(100, 0);
        Scene.Load();
        PoolingSystemEvdarel pool = weapon.weaponPool;

        // A data change with the same prefab keeps the pool. A new prefab gets a new pool of 50
        // clones, and the old pool is destroyed by the next frame.
        GameManager.Ins.DataChange();
        Assert.Same(pool, weapon.weaponPool);
        weapon.weaponDataForCollection.bulletPrefab = BulletPrefab("OtherBullet");
        GameManager.Ins.DataChange();
        Engine.Frame();
        Assert.False(pool);
        Assert.Equal(50, weapon.weaponPool.transform.childCount);
        Assert.Equal("OtherBullet(Clone)", weapon.weaponPool.transform.GetChild(0).name);
    }

    [Fact]
    public void EachStatKindAndTempFlagHasItsOwnField()
    {
        Scene.New();
        UpgradeManager upgrades = Scene.Make<UpgradeManager>();
        string[] stats = { "Power", "FireRate", "Range", "Income" };
        int value = 1;
        // Every pairing of stat, weapon kind and temp flag gets its own value, 1 to 16 in loop
        // order, added twice. Both the reflected field and the getter must then read double that
        // value.
        foreach (Stat stat in new[] { Stat.Power, Stat.Firerate, Stat.Range, Stat.Income })
            foreach (Kind kind in new[] { Kind.CollectionWepaon, Kind.ExecutionWeapon })
                foreach (bool temp in new[] { false, true })
                {
                    upgrades.IncrementUpgradeValueOf(value, stat, kind, temp);
                    upgrades.IncrementUpgradeValueOf(value, stat, kind, temp);
                    // Field names follow the enum order with Power as 1, so stats[(int)stat - 1]
                    // picks the name part.
                    string field = $"playerWeaponData_{(kind == Kind.CollectionWepaon ? "Collection" : "Execution")}_Added_{stats[(int)stat - 1]}{(temp ? "_Temp" : "")}";
                    Assert.Equal(2f * value, System.Convert.ToSingle(typeof(UpgradeManager).GetField(field).GetValue(upgrades)));
                    Assert.Equal(2f * value++, upgrades.GetUpgradeValueCurrentOf(stat, kind, temp));
                }
        Assert.Equal(0, upgrades.GetUpgradeValueCurrentOf(Stat.Hand, Kind.CollectionWepaon));
        // Income pairings come last with values 13 to 16. Doubled, the collection weapon's plain
        // and temp income are 26 and 28, whose sum GetCurrentIncome must give.
        Assert.Equal(26 + 28, upgrades.GetCurrentIncome());
        upgrades.SetNewHandUnlockFraction(0.25f);
        Assert.Equal(0.25f, upgrades.GetNewHandUnlockFraction());

        // Reset must bring every field of the temp data back to zero, checked through reflection.
        var temps = new TempGameplayDataClass { playerWeaponData_Collection_Added_Power_Temp = 3, playerWeaponData_Execution_Added_Income_Temp = 4 };
        temps.Reset();
        Assert.All(typeof(TempGameplayDataClass).GetFields(), f => Assert.Equal(0f, System.Convert.ToSingle(f.GetValue(temps))));
    }
}
