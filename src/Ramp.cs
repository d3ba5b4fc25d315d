 /*
  * Builds one segment of the track. Create_Ramp asks RampsManager for the object data that matches
  * the given rules. It then lays out either a grid of pooled objects or a single block wall, and
  * records an end position that the builder uses to place the next ramp. It also links the
  * previous ramp forward. Setup_Ramp_Data then copies colour, strength and layout type from that
  * same data. Awake caches the material instances that Create_Ramp and Update use, so it must run
  * before them. Every frame the collector texture scrolls to animate it.
  */
 #region Essential NameSpaces 
using UnityEngine;
#endregion
public class Ramp: TorsaraBehaviour
{
    #region Defining Ramp Body and Tail
    public Transform rampVfx;
    public Transform collectorVfx;
    public Renderer rampRenderer;
    public Renderer collectorRenderer;
    #endregion
    #region Enviroment Data
    public float initialEmptySpace ;
    public Ramp_data ramp_Data;
    [HideInInspector]
    public RampType rampType;
    [HideInInspector]
    public GameObject endingPoint;
    [HideInInspector]
    public RampRules rampRules;
    [HideInInspector]
    public Ramp nextRamp;
    [HideInInspector]
    public Collector rampCollector;
    [HideInInspector]
    public Vector3 startPosition;
    private Material rampMat;
    private Material collectorMat;
    private Vector2 collectorTextureOffset;
    public bool isAllowedToCollectAnything = true;
    public AnimationCurve acForSwordWidthMul;
    #endregion
    #region Generator Functions
    public bool IS_IT_COLLECTION_RAMP
    {
        get
        {
            return rampType == RampType.Collection;
        }
    }
    public bool IS_IT_EXECUTION_RAMP
    {
        get
        {
            return rampType == RampType.Execution;
        }
    }
    #endregion
    #region TorsaraBehaviour Voids
    public override void Awake()
    {
        // Renderer.material returns an instance for this renderer, so the scale and scroll changes
        // below don't touch other ramps that share the asset.
        rampMat = rampRenderer.material;
        collectorMat = collectorRenderer.material;
        collectorTextureOffset = collectorMat.mainTextureScale;
    }
    public override void Start()
    {
    }
    #endregion
    #region Ramps & RampObjects Releated Voids
    void Update()
    {
        // The vertical offset drops by 0.5 per second; at 60 fps that is about 0.0083 per frame.
        collectorMat.SetTextureOffset("_MainTex", new Vector2(collectorMat.mainTextureOffset.x,  collectorMat.mainTextureOffset.y - .5f*Time.deltaTime));
    }
    #region Ramp Generator Functions
    public void Create_Ramp(Vector3 startPosition, RampRules rampRules, Ramp previousRamp)
    {
        if (previousRamp != null)
        {
            // Ramp Script Contribution;
            // The previous ramp now points forward to this one.
            previousRamp.nextRamp = this;
        }

        float startZPosition = startPosition.z;
        this.startPosition = startPosition;
        // The same data is looked up again in Create_Ramp_Objects and Setup_Ramp_Data.
        RampObject_Data objectData = RampsManager.Instance.GetRampObjectData(rampRules);

        ramp_Data = new Ramp_data();
        ramp_Data.ramp = this;

        // RampObjects Cast started , 
        Create_Ramp_Objects(startZPosition, rampRules);
        // Create_Ramp_Objects has just filled negetiveObject, and the end position below is read
        // from it, so that call must come first.
        if (objectData.rampColumsMaker == Rampobjects_Maker.RampColums_Maker.Block)
        {
            if (endingPoint == null)
            {

                // The end is half the block depth ahead of the single block. objectsLenth is
                // halved as an integer, so for 9 this gives 4 - 0.3 = 3.7 units.
                ramp_Data.endPosition = ramp_Data.negetiveObject[0].transform.position + new Vector3(0, 0, ramp_Data.objectsLenth / 2 - 0.3f);
            }
            collectorRenderer.gameObject.SetActive(false);
        }
        else
        {
            // The first shuffled column is used as an index into negetiveObject; the end is placed
            // objectsLenth units past that object.
            int columnIndex = objectData.shuffledColumns[0];
            Vector3 spacing = objectData.spacingBetweenObjects;

            // For spacing (2,3) and column counts x=4, y=5 the collector is 8 by 15, and the
            // texture scale becomes 0.0008 by 0.0015.
            Vector2 size = new Vector2(spacing.x * objectData.columnsCount.x, spacing.y * objectData.columnsCount.y);
            collectorRenderer.gameObject.SetActive(true);

            collectorMat.SetVector("_Scale", new Vector4(size.x, size.y, 1, 1));
            collectorMat.SetTextureScale("_MainTex", new Vector2(size.x / 10000, size.y / 10000));

            if (endingPoint == null)
                ramp_Data.endPosition = ramp_Data.negetiveObject[columnIndex].transform.position + new Vector3(0, 0, ramp_Data.objectsLenth);

        }

        // In both layouts the end moves one more unit along z before the next ramp is spaced from
        // it.
        ramp_Data.endPosition = ramp_Data.endPosition + new Vector3(0, 0, 1);
        // Setup Tail
        Setup_Ramp_Data(rampRules);
    }
    private void Create_Ramp_Objects(float startZPosition, RampRules rampObjectRules)
    {
        RampObject_Data rampData = RampsManager.Instance.GetRampObjectData(rampObjectRules);
        // Only the y and z counts make up the columns here; the x count is used only for the
        // collector size in Create_Ramp.
        int negetiveCount = rampData.columnsCount.y, positiveCount = rampData.columnsCount.z;
        int totalColumns = negetiveCount + positiveCount;
        float gameFieldSize = 88.5f;
        // halfspacing about game field
        float diff = gameFieldSize - ((rampData.spacingBetweenObjects.x * totalColumns));
        //spacing updated
        float halfSpaceing = diff / (totalColumns+1);
        float verticalSacing = 0.1f;
        float rampWidth = (halfSpaceing + rampData.spacingBetweenObjects.x) * totalColumns;
        // objectsLenth comes from the ramp_Data that Create_Ramp has just made. It sets both the
        // stack height per column and the block depth.
        int lenth = ramp_Data.objectsLenth;
        // If its a block wall
        if (rampData.rampColumsMaker == Rampobjects_Maker.RampColums_Maker.Block)
        {
            rampRenderer.gameObject.SetActive(false);
            collectorRenderer.gameObject.SetActive(false);
            GameObject block = RampsManager.Instance.GetBlock();
            // The block is one unit wider than the columns would span and one unit deeper than
            // lenth.
            block.transform.localScale = new Vector3(rampWidth + 1, rampData.spacingBetweenObjects.z - 1, lenth + 1 );
            block.transform.position = new Vector3(0 + rampData.basePosition.x, 1 + rampData.basePosition.y, lenth / 2 + -.2f + rampData.basePosition.z + startZPosition);
            Debug.Log("ggg 0 "+ new Vector3(0 + rampData.basePosition.x, 1 + rampData.basePosition.y, lenth / 2 + -.2f + rampData.basePosition.z + startZPosition) );
            Debug.Log("ggg 1 "+ lenth/ 2 +"/"+ rampData.basePosition.z +"/" + startZPosition );
            // The wall's collider is switched off, so it only shows and doesn't block.
            block.GetComponent<Collider>().enabled = false;
            // The block is stored as entry 0 so that Create_Ramp can read the end position from
            // it.
            ramp_Data.negetiveObject.Add(block);
            return;
        }

        // Create first Array for Negetive Objects

        for (int iNegetive = 0; iNegetive < totalColumns; iNegetive++)
        {
            for (int iLenth = 0; iLenth < lenth; iLenth++)
            {
                GameObject descendence = RampsManager.Instance.GetObject(rampObjectRules);

                Vector3 objectInnerPosition = new Vector3((iNegetive * halfSpaceing + iNegetive * rampData.spacingBetweenObjects.x) + rampData.basePosition.x-halfSpaceing,  1 + (iLenth) * (rampData.spacingBetweenObjects.z+ verticalSacing), rampData.basePosition.z + startZPosition);
                ramp_Data.negetiveObject.Add(descendence);
                descendence.transform.localPosition = objectInnerPosition;
            }
        }
    }
    /// <summary>
    /// Returns quietly if no ramp_Data exists yet or no object data matches the rules. Ramp_Builder
    /// calls it directly for segments that don't create new objects.
    /// </summary>
    public void Setup_Ramp_Data(RampRules rampRules)
    {
        if (ramp_Data == null)
            return;

        RampObject_Data objectData = RampsManager.Instance.GetRampObjectData(rampRules);

        if (objectData == null)
            return;

        ramp_Data.ramp_Color = objectData.rampColor;
        ramp_Data.strength = objectData.rampStrenth;
        ramp_Data.rampColumsMaker = objectData.rampColumsMaker;
    }
    public Vector3 Get_End_Position()
    {
        return ramp_Data.endPosition;
    }
    public void Set_Next_Ramp(Ramp ramp)
    {
        nextRamp = ramp;
        // The next ramp also receives this ramp's initialEmptySpace, which the builder uses to
        // place it.
        ramp.initialEmptySpace = initialEmptySpace;
    }
    #endregion  
    #endregion
}
