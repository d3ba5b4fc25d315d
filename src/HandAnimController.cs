/*
 * Drives the hand's Animator through named triggers and responds to ramp starts.
 */
using UnityEngine;

public class HandAnimController : TorsaraBehaviour
{
	public override void Awake()
	{
	}

	public override void Start()
	{
	}

	private void Update()
	{
	}

	public override void OnRampStart(Ramp ramp)
	{
	}

	public void ThrowWeaponAnim()
	{
	}

	public void HoldSwordAnim()
	{
	}

	public void IdleAnim()
	{
	}

	public void AnimateHand()
	{
		// Needs a trigger parameter named exactly AnimateHand in the Animator controller. If it is
		// missing, Unity logs a warning and no transition fires.
		handAnim.SetTrigger("AnimateHand");
	}

	public void ChangeAnimAsRamp(Ramp ramp)
	{
	}

	public Animator handAnim;

	public AnimEventsHandAnim animEventsHandAnim;

	private Ramp currentRamp;

	public bool throwgggh;
}
