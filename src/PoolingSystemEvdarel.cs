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

    /// <summary>
    /// Makes maxObjectsInPool idle copies of poolingObj under this object.
    /// </summary>
    public void CreateThePool()
    {
        for (int i = 0; i < maxObjectsInPool; i++)
        {
            GameObject poolObjGo = Instantiate(poolingObj, transform);
            IPoolingObj poolObj = poolObjGo.GetComponent<IPoolingObj>();
            poolObj.poolingSystemEvdarel = this;
            poolObj.index = i;
            poolObj.InitialTasks();
            poolObjGo.SetActive(false);
            poolObjGosList.Add(poolObjGo);
            poolingObjsList.Add(poolObj);
        }
        isPoolCreated = true;
    }

    /// <summary>
    /// Hands out an idle object, active and running, or null when all are in use.
    /// </summary>
    public GameObject InstantiateFromPool()
    {
        int i = poolingObjsList.FindIndex(poolObj => !poolObj.isRunning);
        if (i < 0)
            return null;

        poolingObjsList[i].isRunning = true;
        poolObjGosList[i].SetActive(true);
        poolingObjsList[i].InstantiateFun();
        return poolObjGosList[i];
    }

    /// <summary>
    /// Takes an object back: idle and inactive, ready to be handed out again.
    /// </summary>
    public void DestroyIntoPool(IPoolingObj iPool)
    {
        iPool.isRunning = false;
        iPool.ResetFun();
        poolObjGosList[iPool.index].SetActive(false);
    }
}
