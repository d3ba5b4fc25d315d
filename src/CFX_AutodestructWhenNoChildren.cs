/*
 * Destroys its GameObject once any frame finds its transform childless.
 */
using UnityEngine;

#pragma warning disable 114,108

public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{
	void Update ()
	{
		if (this.transform.childCount == 0)
		{
			GameObject.Destroy(this.gameObject);
		}
	}
}
