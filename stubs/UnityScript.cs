// Stand-in for Unity's UnityScript runtime (UnityScript.Lang, Boo.Lang, Boo.Lang.Runtime): the members that
// the scripts, converted from UnityScript to C#, still call. Not the real runtime.
using System;
using System.Collections;
using System.Globalization;

namespace Boo.Lang { internal static class Namespace { } }

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type type) =>
            value == null || type.IsInstanceOfType(value) ? value : type == typeof(string) ? Convert.ToString(value, CultureInfo.InvariantCulture)
            : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        public static bool EqualityOperator(object a, object b) =>
            a is UnityEngine.Object || b is UnityEngine.Object ? (a as UnityEngine.Object) == (b as UnityEngine.Object)
            : a == null || b == null ? a == b : a.Equals(b) || IsNumber(a) && IsNumber(b) && Convert.ToDouble(a) == Convert.ToDouble(b);
        static bool IsNumber(object o) => o is int || o is float || o is double || o is long;
        public static bool ToBool(object o) => o switch { null => false, bool b => b, string s => s.Length > 0, UnityEngine.Object u => u, _ => !IsNumber(o) || Convert.ToDouble(o) != 0 };
        public static string op_Addition(string a, string b) => a + b;
        public static string op_Addition(string a, object b) => a + Convert.ToString(b, CultureInfo.InvariantCulture);
    }
}

namespace UnityScript.Lang
{
    /// UnityScript's growable Array.
    public class Array : CollectionBase
    {
        public Array() { }
        public Array(IEnumerable items) { foreach (object o in items) InnerList.Add(o); }
        public int length
        {
            get => Count;
            set { while (Count > value) InnerList.RemoveAt(Count - 1); while (Count < value) InnerList.Add(null); }
        }
        public object this[int i]
        {
            get => InnerList[i];
            set { if (i >= Count) length = i + 1; InnerList[i] = value; }
        }
        public int Add(object o) => InnerList.Add(o);
        public int Push(object o) => InnerList.Add(o);
        public int push(object o) => InnerList.Add(o);
        public static implicit operator Array(System.Array a) => new Array(a);
        public override string ToString() => string.Join(",", (object[])InnerList.ToArray());
    }

    public static class UnityBuiltins
    {
        public static float parseFloat(string s) => float.TryParse(s?.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN;
        public static float parseFloat(float f) => f;
        public static float parseFloat(int i) => i;
        public static int parseInt(string s)
        {
            s = s?.Trim() ?? "";
            int end = 0;
            while (end < s.Length && (char.IsDigit(s[end]) || end == 0 && (s[0] == '-' || s[0] == '+'))) end++;
            return int.TryParse(s.Substring(0, end), NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
        }
        public static int parseInt(float f) => (int)f;
        public static int parseInt(int i) => i;
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object o) => o is IEnumerable e ? e.GetEnumerator() : new object[0].GetEnumerator();
        public static void Update(IEnumerator e, object value) { }
        public static object GetProperty(object target, string name) =>
            target.GetType().GetProperty(name)?.GetValue(target) ?? target.GetType().GetField(name)?.GetValue(target);
    }
}
