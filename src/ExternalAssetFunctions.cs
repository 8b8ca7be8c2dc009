using UnityEngine;
using System;
using System.Collections;
using System.Globalization;
using System.Xml;

// The Anatomy Store listing: fetched from the store server (storeURL, an Inspector setting) into the grid
// that guiMenu.displayStore draws.
[Serializable]
public class ExternalAssetFunctions : MonoBehaviour {
	public string storeURL = "http://store.anatomyapp.example/store/listing.xml";
	public bool storeLoaded = false;
	public float storeHeight = 0;
	public int storeRowCount = 0;
	public int storeColCount = 0;
	public bool storeShowInnerLines = false;
	public GUIContent[,] storeContentArray;
	public bool[,] storeCenterArray;
	public string[,] storeActionArray;

	public virtual IEnumerator loadStoreAssets() {
		storeLoaded = false;
		WWW www = new WWW(storeURL);
		yield return www;
		if (www.error != null) {
			Debug.Log("Store listing could not be loaded: " + www.error);
			((guiMenu)GetComponent("guiMenu")).storeFlag = false;	// as the store's Done does: the menus stay usable
			yield break;
		}
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(www.text);
		XmlElement store = doc.DocumentElement;
		storeRowCount = int.Parse(store.GetAttribute("rows"));
		storeColCount = int.Parse(store.GetAttribute("cols"));
		storeHeight = float.Parse(store.GetAttribute("height"), CultureInfo.InvariantCulture);
		storeShowInnerLines = store.GetAttribute("innerLines") == "true";
		storeContentArray = new GUIContent[storeColCount, storeRowCount];
		storeCenterArray = new bool[storeColCount, storeRowCount];
		storeActionArray = new string[storeColCount, storeRowCount];
		foreach (XmlElement product in store.GetElementsByTagName("product")) {
			int col = int.Parse(product.GetAttribute("col"));
			int row = int.Parse(product.GetAttribute("row"));
			Texture icon = null;
			if (product.GetAttribute("icon") != string.Empty) {
				WWW iconWWW = new WWW(new Uri(new Uri(storeURL), product.GetAttribute("icon")).ToString());
				yield return iconWWW;
				icon = iconWWW.texture;
			}
			storeContentArray[col, row] = new GUIContent(product.InnerText.Trim(), icon);
			storeCenterArray[col, row] = product.GetAttribute("centered") == "true";
			storeActionArray[col, row] = product.GetAttribute("link");
		}
		storeLoaded = true;
	}

	public virtual void unloadStoreAssets() {
		storeLoaded = false;
		storeContentArray = null;
		storeCenterArray = null;
		storeActionArray = null;
		storeRowCount = 0;
		storeColCount = 0;
		storeHeight = 0;
	}
}
