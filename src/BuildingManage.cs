/// <summary>
/// The building stage: its progress, the length of the sword built and the money paid when the
/// factory is complete.
/// </summary>
public class BuildingManage : TorsaraBehaviour
{
    public static BuildingManage instance;

    public float progressVal;
    public float swordLength;
    public float money;
    public float moneyOnFactoryComplete;
    public BrokenStoneVisualManage brokenStoneVisualManage;

    public override void Awake()
    {
        instance = this;
    }

    public void GetMoneyOnFactoryComplete()
    {
        money += moneyOnFactoryComplete;
    }
}
