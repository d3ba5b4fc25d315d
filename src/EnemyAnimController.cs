/*
 * Holds an enemy's Animator with an index, a timer and a change interval; its lifecycle overrides
 * call the TorsaraBehaviour base versions.
 */
using UnityEngine;

public class EnemyAnimController : TorsaraBehaviour
{
	
	public Animator anim;

	
	private int animIndex;

	
	private float timer;

	
	public float animChangeInterval = 2.3333334f;

	
	public override void Awake()
	{
		base.Awake();
	}

	
	public override void Start()
	{
		base.Start();
	}

	
	private void Update()
	{
	}

	
	private void AnimChange()
	{
	}

	
	private void PickARandomAnimIndex()
	{
	}
}
