#if UNITY_EDITOR
using UnityEditor;
using UnityEngine;

public class CreateArmour : MonoBehaviour
{
	[MenuItem("Assets/Create/New Armour")]
	public static void MakeArmour()
	{
		ArmourStats asset = ScriptableObject.CreateInstance<ArmourStats>();
		AssetDatabase.CreateAsset(asset, "Assets/NewArmour.asset");
		AssetDatabase.SaveAssets();
		EditorUtility.FocusProjectWindow();
		Selection.activeObject = asset;
	}
}
#endif
