#if UNITY_EDITOR
using UnityEditor;
using UnityEngine;

public class CreateWeapon
{
	[MenuItem("Assets/Create/New Weapon")]
	public static void MakeWeapon()
	{
		WeaponStats asset = ScriptableObject.CreateInstance<WeaponStats>();
		AssetDatabase.CreateAsset(asset, "Assets/NewWeapon.asset");
		AssetDatabase.SaveAssets();
		EditorUtility.FocusProjectWindow();
		Selection.activeObject = asset;
	}
}
#endif
