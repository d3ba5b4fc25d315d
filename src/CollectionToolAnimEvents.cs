/*
 * Unity component holding a CollectionWeaponCustom reference and a UnityEvent, both assignable in
 * the Inspector, alongside a public HitRampObj method.
 */
using UnityEngine;
using UnityEngine.Events;

public class CollectionToolAnimEvents : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void HitRampObj()
	{
	}

	public CollectionWeaponCustom collectionWeaponCustom;

	public UnityEvent unityEventOnHit;
}
