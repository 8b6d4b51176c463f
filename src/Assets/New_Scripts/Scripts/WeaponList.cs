/*
 * Holds the weapon stats array as a public field on a scene component.
 */
using UnityEngine;

public class WeaponList : MonoBehaviour
{
    public WeaponStats[] weapons;
}
