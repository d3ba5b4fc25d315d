/*
 * Serializable bullet settings holding the object used as the hit sound.
 */
using UnityEngine;

[System.Serializable]
public class BulletData
{
    public GameObject bulletHitSound;
}
