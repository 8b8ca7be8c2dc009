using System;

[Serializable]
public class Counter {
	// true when saved views are kept per region (savedviews/regional/), false for savedviews/standard/
	public static bool regionalView = false;
}
