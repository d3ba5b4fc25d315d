/*
 * Component that links one cutting unit back to its EnemyMeshCuttingManager.
 */
using UnityEngine;

public class EnemymeshCuttingunit : MonoBehaviour
{
	public EnemyMeshCuttingManager enemyMeshCuttingManager;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
