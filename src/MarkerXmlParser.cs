/*
 * Builds a new list of MarkerData from every marker element in the asset, then unloads the asset.
 * Each marker must carry all the attributes read here.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Globalization;
using System.ComponentModel;
using System.Collections.Generic;

public class MarkerXmlParser
{
	public static void ParseData(TextAsset file, out List<MarkerData> data)
	{
		data = new List<MarkerData>();
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(file.text);
		
		XmlNodeList markers = doc.GetElementsByTagName("marker");
		foreach(XmlNode marker in markers)
		{
			MarkerData item = new MarkerData();
			item.guid = marker.Attributes["guid"].Value;
			// Enum.Parse accepts either a member name or its numeric value; an unknown name throws
			// ArgumentException.
			item.category = (MarkerData.Category)(int)Enum.Parse(typeof(MarkerData.Category), marker.Attributes["category"].Value);
			item.type = int.Parse(marker.Attributes["type"].Value);
			item.id = int.Parse(marker.Attributes["id"].Value);
			item.range = float.Parse(marker.Attributes["range"].Value, CultureInfo.InvariantCulture);
			item.name = marker.Attributes["name"].Value;
			item.modelName = marker.Attributes["modelName"].Value;
			item.offsetY = float.Parse(marker.Attributes["offsetY"].Value, CultureInfo.InvariantCulture);
			item.position = Utils.ParsePosition(marker.Attributes["position"].Value);
			item.rotation = Utils.ParseQuaternion(marker.Attributes["rotation"].Value);
			// localScale is read with the position parser and is not divided by 100.
			item.localScale = Utils.ParsePosition(marker.Attributes["localScale"].Value);
			
			data.Add(item);
		}
		// The asset is released only after all markers have parsed, so a throwing marker skips the
		// unload.
		Resources.UnloadAsset(file);
	}
}
