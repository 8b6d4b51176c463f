/*
 * Holds potion and blessing arrays as public fields on a scene component.
 */
using UnityEngine;

public class PotionList : MonoBehaviour
{
    public PotionObject[] potions;
    public BlessingObject[] blessings;
}
