#if UNITY_EDITOR
using UnityEditor;
using UnityEngine;

public class CreateBlessing
{
	[MenuItem("Assets/Create/New Blessing")]
	public static void MakeBlessing()
	{
		BlessingObject asset = ScriptableObject.CreateInstance<BlessingObject>();
		AssetDatabase.CreateAsset(asset, "Assets/NewBlessing.asset");
		AssetDatabase.SaveAssets();
		EditorUtility.FocusProjectWindow();
		Selection.activeObject = asset;
	}
}
#endif
