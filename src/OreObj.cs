/*
 * Ore object with one TransformsUpdateAsDefined helper and public calls to jump to the cart or the
 * furnace.
 */
using UnityEngine;

public class OreObj : TorsaraBehaviour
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

	public void JumpToCart()
	{
	}

	public void JumpToFurnace()
	{
	}

	public TransformsUpdateAsDefined transformsUpdateAsDefined;
}
