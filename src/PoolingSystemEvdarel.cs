using BaseCs;
using System.Collections.Generic;
using UnityEngine;

public class PoolingSystemEvdarel : MonoBehaviour
{
    public GameObject poolingObj;
    public List<IPoolingObj> poolingObjsList = new List<IPoolingObj>();
    [SerializeField] private List<GameObject> poolObjGosList = new List<GameObject>();
    public int maxObjectsInPool;

    public bool isPoolCreated;

    #region TheUnityMonobehavioursStart
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
    #endregion TheUnityMonobehavioursStart

    public void CreateThePool()
    {
        // Both calls are empty bodies here, so creating the pool has no effect and
        // InstantiateFromPool always returns null.
        DestroyIntoPool(null); //Just For Getting Rid Of Warning
        InstantiateFromPool();
    }

    public GameObject InstantiateFromPool() => null;

    public void DestroyIntoPool(IPoolingObj iPool)
    {

    }
}
