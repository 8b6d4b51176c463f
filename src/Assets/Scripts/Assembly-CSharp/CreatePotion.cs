#if UNITY_EDITOR
using UnityEditor;
using UnityEngine;

public class CreatePotion
{
	[MenuItem("Assets/Create/New Potion")]
	public static void MakePotion()
	{
		PotionObject asset = ScriptableObject.CreateInstance<PotionObject>();
		AssetDatabase.CreateAsset(asset, "Assets/NewPotion.asset");
		AssetDatabase.SaveAssets();
		EditorUtility.FocusProjectWindow();
		Selection.activeObject = asset;
	}
}
#endif
