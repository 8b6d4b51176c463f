// Stands in for Unity's editor: menu items, and assets written as "field: value" lines under the working folder.
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace UnityEditor
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class MenuItem : System.Attribute
    {
        public string menuItem;

        public MenuItem(string itemName) => menuItem = itemName;
    }

    public static class AssetDatabase
    {
        // Writes the object's public fields to the path; the asset takes the file's name. A sprite is written by its name.
        public static void CreateAsset(Object asset, string path)
        {
            asset.name = Path.GetFileNameWithoutExtension(path);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, asset.GetType().GetFields().Select(f => f.Name + ": " + Write(f.GetValue(asset))));
        }

        public static void SaveAssets()
        {
        }

        public static T LoadAssetAtPath<T>(string assetPath) where T : Object
        {
            var asset = System.Activator.CreateInstance<T>();
            asset.name = Path.GetFileNameWithoutExtension(assetPath);
            foreach (var line in File.ReadAllLines(assetPath))
            {
                int colon = line.IndexOf(": ");
                var field = typeof(T).GetField(line.Substring(0, colon));
                string value = line.Substring(colon + 2);
                field.SetValue(asset, field.FieldType == typeof(Sprite) ? (value == "" ? null : new Sprite { name = value })
                    : System.Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
            }
            return asset;
        }

        private static string Write(object value) => value is Sprite sprite ? sprite.name : System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    public static class EditorUtility
    {
        // There is no project window to focus.
        public static void FocusProjectWindow()
        {
        }
    }

    public static class Selection
    {
        public static Object activeObject { get; set; }
    }
}
