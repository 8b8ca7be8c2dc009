/*
 * Defines records for search text data and results, and a comparer that sorts result objects by
 * origStr. Strings that compare at or after "A" come first, followed by those that compare before
 * it, and each group keeps ordinary string order. For example, "Bone" sorts before "1st".
 */
using System;
using System.Collections;
 
[Serializable]
public class TextDataUnit {
	public string key;
	public int val;
	public string origStr;
	public TextDataUnit (string newKey, int newVal, string newOrigStr) {
		key = newKey;
		val = newVal;
		origStr = newOrigStr;
	}
}
 
[Serializable]
public class ResultObject {
	public string key;
	public int val;
	public float similarity;
	public string origStr;
	public string system;
	public ResultObject (string newKey, int newVal, float newSimilarity, string newOrigStr, string newSystem) {
		key = newKey;
		val = newVal;
		similarity = newSimilarity;
		origStr = newOrigStr;
		system = newSystem;
	}
}
 
[Serializable]
public class resultObjectComparer : IComparer {
	public virtual int Compare (object objA, object objB) {
		ResultObject myResultObjectA = objA as ResultObject;
		ResultObject myResultObjectB = objB as ResultObject;
	
		string x = myResultObjectA.origStr;
		string y = myResultObjectB.origStr;
	
		// Two strings on the same side of "A" use plain CompareTo. When they lie on different
		// sides, the one at or after "A" comes first.
		if (x.CompareTo("A") < 0 && y.CompareTo("A") < 0) return x.CompareTo(y);
		
		if (x.CompareTo("A") >= 0 && y.CompareTo("A") >= 0) return x.CompareTo(y);
		if (x.CompareTo("A") >= 0 && y.CompareTo("A") < 0) return -1;
		if (x.CompareTo("A") < 0 && y.CompareTo("A") >= 0) return 1;
		
		return x.CompareTo(y);
	}
}
