/*
 * Holds an inspector-assigned array of ArmourStats entries for other components to read.
 */
using UnityEngine;

public class ArmourList : MonoBehaviour
{
	public ArmourStats[] armours;
}
