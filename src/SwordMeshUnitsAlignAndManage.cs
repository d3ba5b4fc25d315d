/*
 * Grows a blade out of SwordMeshUnit quads while building is enabled. InitialTasks destroys the
 * old units and creates the first one. Each Update then drives objToFollow forward with
 * BuildingManage progress and adds a linked, tapered unit when the follower is far enough from tf.
 * DisableMeshBuilding stops growth and makes the next Update write a measured length into
 * BuildingManage once.
 */
using System.Collections.Generic;
using UnityEngine;

public class SwordMeshUnitsAlignAndManage : TorsaraBehaviour
{
    public GameObject swordMeshUnitPrefab;
    public List<SwordMeshUnit> swordMeshUnits;
    
    public float swordLength;
    public float zDistanceAmongUnits;
    
    [SerializeField] int unitCount;
    [SerializeField] float lastZDistance;
    [SerializeField] float currentZDistance;

    public SwordMeshUnit swordMeshUnitCurrent, swordMeshUnitPrevious;
    public GameObject objToFollow;
    public AnimationCurve acSwordSideShape;
    private Quaternion lookRot;
    public float width;

    public bool isEnabled;
    public bool isDone;
    [SerializeField] bool initializeAtStart;
    
    public ParticleSystem particleSparkSmoke;
    public ParticleSystem particleMoltenmetalFall; 

    [Header("Strike")]
    public Transform weaponDirection;
    public RaycastHit raycastHit;
    public float powerScailing;
    public List<Renderer> UnhitableMesh;
    public List<Renderer> hitableMesh;
    public float randomNum;
    public ExecutionWeaponCustom weaponScript;

    /// <summary>
    /// A hidden unit is free for the next strike.
    /// </summary>
    public bool isReadyForMeshCut => !gameObject.activeSelf;

    public override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();



        if (initializeAtStart)
            InitialTasks();
    }


    /// <summary>
    /// Resets to a single fresh unit before enabling, so the reads of swordMeshUnits[0] in Update
    /// have an entry.
    /// </summary>
    public void EnableMeshBuilding()
    {
        InitialTasks();
        isEnabled = true;
    }
    public void DisableMeshBuilding()
    {
        isEnabled = false;
        isDone = true;
    }


    void Update()
    {
        // Runs once after DisableMeshBuilding. It takes the z depth of the parent renderer's
        // bounds, using the first unit's parent while that unit exists and this object's parent
        // otherwise.
        if (isDone)// initial action needed for making length same as the Empty
        {
            if(swordMeshUnits.Count>0 && swordMeshUnits[0] != null)
                BuildingManage.instance.swordLength = swordMeshUnits[0].gameObject.transform.parent.GetComponent<MeshRenderer>().bounds.size.z;
            else
                BuildingManage.instance.swordLength =  gameObject.transform.parent.GetComponent<MeshRenderer>().bounds.size.z;
            
            
            isDone = false;
        }
        
        if (!isEnabled)
        {
            return;
        }

        
        
        if(!tf.parent.GetComponent<MeshRenderer>().enabled)
            tf.parent.GetComponent<MeshRenderer>().enabled = true;
        tf.localEulerAngles = Vector3.zero;
        

        // The follower is pushed along its local z by fifty times the progress, so progressVal 0.2
        // puts it at z 10; tf then takes its rotation.
        objToFollow.transform.localPosition = new Vector3(0, 0, BuildingManage.instance.progressVal * 50);
        
        if(tf.rotation != objToFollow.transform.rotation)
            tf.rotation = objToFollow.transform.rotation;
        
        currentZDistance = Vector3.Distance(objToFollow.transform.position, tf.position);

        // lastZDistance is set only at the end of this method, always to 2, so after the first
        // enabled frame a unit is added on every frame in which the follower is 2 or more away.
        if (currentZDistance >= lastZDistance)
        {
            swordMeshUnitCurrent = Instantiate(swordMeshUnitPrefab).GetComponent<SwordMeshUnit>();
            // For the second unit the list held one entry here, so this is skipped and the link is
            // made after the add below.
            if (swordMeshUnits.Count >= 2)
                swordMeshUnits[swordMeshUnits.Count - 1].swordMeshUnitNext = swordMeshUnitCurrent; // this is added for filling material
            swordMeshUnits.Add(swordMeshUnitCurrent); // this is added for filling material
            // The unit that was newest until now is moved under this object's parent; the new unit
            // stays at the scene root until the next one arrives.
            swordMeshUnits[swordMeshUnits.Count - 2].transform.SetParent(gameObject.transform.parent);
            
            swordMeshUnitCurrent.loop0Obj = swordMeshUnitCurrent.transform.GetChild(0).gameObject;
            swordMeshUnitCurrent.loop1Obj = swordMeshUnitCurrent.transform.GetChild(1).gameObject;
            
            PointAndTransformManage pointAndTransformManage = GameObject.Find("PointAndTransformManage_Instance").GetComponent<PointAndTransformManage>();
            
            // Each unit gets its own list, but the entries are the same shared point objects, so
            // all units read the same current positions.
            swordMeshUnitCurrent.loop0Points = new List<GameObject>();
            swordMeshUnitCurrent.loop0Obj.transform.localPosition = new Vector3 (0, width, 0);
            swordMeshUnitCurrent.loop0Obj.transform.localScale = new Vector3 (width * 2, width * 2, 1);
            foreach(GameObject g in pointAndTransformManage.loop0QuadPositions)
            {
                swordMeshUnitCurrent.loop0Points.Add(g);
            }

            swordMeshUnitCurrent.loop1Points = new List<GameObject>();
            swordMeshUnitCurrent.loop1Obj.transform.localPosition = new Vector3 (0, -width, 0);
            swordMeshUnitCurrent.loop1Obj.transform.localScale = new Vector3 (width * 2, width * 2, 1);
            foreach(GameObject g in pointAndTransformManage.loop1QuadPositions)
            {
                swordMeshUnitCurrent.loop1Points.Add(g);
            }
            swordMeshUnitPrevious = swordMeshUnitCurrent;
            
            // Links the previous newest unit to this one; for the first two units this is the only
            // place the link is set.
            if(swordMeshUnits.Count > 1)
                swordMeshUnits[swordMeshUnits.Count - 2].swordMeshUnitNext = swordMeshUnits[swordMeshUnits.Count - 1];

        }
        
        
        if (swordMeshUnits.Count > 1 && swordMeshUnits.Count <= 2)
        {
            swordMeshUnits[swordMeshUnits.Count - 1].loop0Obj.transform.position = swordMeshUnits[swordMeshUnits.Count - 2].loop0Obj.transform.position;
            swordMeshUnits[swordMeshUnits.Count - 1].loop1Obj.transform.position = swordMeshUnits[swordMeshUnits.Count - 2].loop1Obj.transform.position;
        }
        
        // With one or two units, the first and last get 0.2 to 1.1. With more, the newest gets 0.2
        // to 0.2 and the first and second-newest get 0.2 to 1.1. Older middle units keep the 0.2
        // to 1.1 they were given earlier.
        if (swordMeshUnits.Count > 0)
        {
            if (swordMeshUnits.Count <= 2)
            {
                swordMeshUnits[0].AssignTaperWidthValues(0.2f, 1.1f);
                swordMeshUnits[swordMeshUnits.Count - 1].AssignTaperWidthValues(0.2f, 1.1f);
            }
            else
            {
                swordMeshUnits[0].AssignTaperWidthValues(0.2f, 1.1f);
                swordMeshUnits[swordMeshUnits.Count - 2].AssignTaperWidthValues(0.2f, 1.1f);
                swordMeshUnits[swordMeshUnits.Count - 1].AssignTaperWidthValues(0.2f, 0.2f);
            }
        }

        float distance;
        distance = Vector3.Distance(swordMeshUnits[0].transform.position, objToFollow.transform.position);

        // Customfun.Map gets the first unit's distance to the follower, with input range 0 to
        // twice the newest unit's renderer depth and output 0.2 to 1.1. SwordMeshUnit places its
        // loop objects by this widthMul.
        swordMeshUnits[0].widthMul = Customfun.Map(distance, 0, swordMeshUnitCurrent.transform.GetComponent<MeshRenderer>().bounds.size.z * 2, 0.2f, 1.1f);

        lastZDistance = 2;
    }
    
    /// <summary>
    /// Picks the angle the strike swings the unit to.
    /// </summary>
    public void swordAnimation()
    {
        randomNum = Random.Range(-90f, 90f);
    }

    public void AssignStatsOfSword(WeaponBase weaponBase)
    {
        width = weaponBase.swordMeshUnitsAlignAndManage.width;
        swordLength = weaponBase.swordMeshUnitsAlignAndManage.swordLength;
    }

    /// <summary>
    /// Shows the units up to that fraction of the blade and hides the rest.
    /// </summary>
    public void ActivateUnitByFraction(float fraction)
    {
        // A unit stays visible while its index is below fraction times the count: 10 units at 0.35
        // show indices 0 to 3, 0 hides all and 1 shows all.
        for (int i = 0; i < swordMeshUnits.Count; i++)
            swordMeshUnits[i].gameObject.SetActive(i < fraction * swordMeshUnits.Count);
    }

    /// <summary>
    /// Clears the newest unit's link so the chain ends there; needs at least one unit in the list.
    /// </summary>
    public void EndMeshUnitsAlign()
    {
        swordMeshUnits[swordMeshUnits.Count - 1].swordMeshUnitNext = null;
    }

    public void InitialTasks()
    {
        isDone = false;
        // Removes and destroys every unit back to front, so the index stays valid while entries
        // are removed.
        for (int i = swordMeshUnits.Count - 1; i >= 0; i--)
        {
            SwordMeshUnit s = swordMeshUnits[i];
            swordMeshUnits.RemoveAt(i);
            if(s.gameObject)
                Destroy(s.gameObject);
        }

        swordMeshUnits.Clear();
        
        swordMeshUnitCurrent = Instantiate(swordMeshUnitPrefab).GetComponent<SwordMeshUnit>();
        swordMeshUnits.Add(swordMeshUnitCurrent);
        swordMeshUnitCurrent.loop0Obj = swordMeshUnitCurrent.transform.GetChild(0).gameObject;
        swordMeshUnitCurrent.loop1Obj = swordMeshUnitCurrent.transform.GetChild(1).gameObject;
        PointAndTransformManage pointAndTransformManage = GameObject.Find("PointAndTransformManage_Instance").GetComponent<PointAndTransformManage>();
        swordMeshUnitCurrent.loop0Points = new List<GameObject>();
        
        swordMeshUnitCurrent.loop0Obj.transform.localPosition = new Vector3 (0, width, 0);
        swordMeshUnitCurrent.loop0Obj.transform.localScale = new Vector3 (width * 2, width * 2, 1);
        
        
        swordMeshUnitCurrent.loop1Points = new List<GameObject>();
        swordMeshUnitCurrent.loop1Obj.transform.localPosition = new Vector3 (0, -width, 0);
        swordMeshUnitCurrent.loop1Obj.transform.localScale = new Vector3 (width * 2, width * 2, 1);
        
        foreach(GameObject g in pointAndTransformManage.loop0QuadPositions)
        {
            swordMeshUnitCurrent.loop0Points.Add(g);
        }
        foreach(GameObject g in pointAndTransformManage.loop1QuadPositions)
        {
            swordMeshUnitCurrent.loop1Points.Add(g);
        }
        swordMeshUnitPrevious = swordMeshUnitCurrent;
       
    }
}
