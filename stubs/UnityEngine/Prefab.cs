// Stand-in for the Unity 4 engine (UnityEngine): prefabs and Instantiate. A prefab here is a plain text file
// (Resources/**/*.prefab) listing placeholder parts, one a line: name|parent|x,y,z|width,height,depth|material|shader[|texture]
// (no size: a group without a renderer); "#animation SECONDS" gives the root an Animation with a clip of that length. Not Unity.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public partial class Object
    {
        public static Object Instantiate(Object original)
        {
            if (original is GameObject g && g.prefabText != null)
            {
                GameObject root = Prefab.Build(g.prefabText);
                root.name = g.name + "(Clone)";
                if (!Player.building) Player.Wake(root);
                return root;
            }
            return original;
        }
    }

    public partial class GameObject
    {
        internal string prefabText;
    }

    internal static class Prefab
    {
        internal static GameObject Asset(string text)
        {
            var g = new GameObject("prefab") { prefabText = text };
            Player.objects.Remove(g);
            return g;
        }

        static Vector3 V(string s)
        {
            float[] f = s.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(f[0], f[1], f[2]);
        }

        internal static GameObject Build(string text)
        {
            var made = new Dictionary<string, GameObject>();
            GameObject root = null;
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0) continue;
                if (line.StartsWith("#animation"))
                {
                    root.AddComponent<Animation>().clip = new AnimationClip { name = root.name, length = float.Parse(line.Substring(10).Trim(), CultureInfo.InvariantCulture) };
                    continue;
                }
                if (line.StartsWith("#")) continue;
                string[] f = line.Split('|');
                var g = new GameObject(f[0]);
                if (root == null) root = g;
                else g.transform.parent = f.Length > 1 && f[1].Length > 0 && made.TryGetValue(f[1], out var p) ? p.transform : root.transform;
                g.transform.position = f.Length > 2 && f[2].Length > 0 ? V(f[2]) : g.transform.position;
                if (f.Length > 3 && f[3].Length > 0)
                {
                    var r = g.AddComponent<Renderer>();
                    r.meshSize = V(f[3]);
                    r.sharedMaterial = new Material(Shader.Find(f.Length > 5 ? f[5] : "Diffuse")) { name = f.Length > 4 ? f[4] : f[0] };
                    if (f.Length > 6) r.sharedMaterial.mainTexture = Resources.Load(f[6]) as Texture;
                }
                made[f[0]] = g;
            }
            return root;
        }
    }
}
