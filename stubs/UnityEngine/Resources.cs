// Stand-in for UnityEngine.Resources: reads Resources/<path>.<ext> beside the running program.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in new[] { ".xml", ".txt", ".png", ".controller" })
            {
                if (!File.Exists(file + ext))
                {
                    continue;
                }
                Object asset;
                switch (ext)
                {
                    case ".png":
                        asset = new Sprite();
                        break;
                    case ".controller":
                        asset = RuntimeAnimatorController.Parse(File.ReadAllText(file + ext));
                        break;
                    default:
                        asset = new TextAsset(File.ReadAllText(file + ext));
                        break;
                }
                if (systemTypeInstance.IsInstanceOfType(asset))
                {
                    asset.name = Path.GetFileName(path);
                    return asset;
                }
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }
    }
}
