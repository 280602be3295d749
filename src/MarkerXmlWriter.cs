/*
 * Writes a list of markers to an XML file, as a markers root with one marker element per entry in
 * list order, using the attribute names that MarkerXmlParser reads back. XmlDocument.Save
 * overwrites any existing file at filePath.
 */
using System.Xml;
using System.Globalization;
using System.Collections.Generic;

public class MarkerXmlWriter
{
	public static void WriteData(string filePath, List<MarkerData> data)
	{
		XmlDocument doc = new XmlDocument();
		XmlElement markers = doc.CreateElement("markers");
		for(int i=0; i<data.Count; ++i)
		{
			MarkerData markerData = data[i];
			XmlElement markerElement = doc.CreateElement("marker");
			
			markerElement.SetAttribute("guid", markerData.guid);
			markerElement.SetAttribute("name", markerData.name);
			// The category is written as its enum name, which Enum.Parse in the reader turns back
			// into the same value.
			markerElement.SetAttribute("category", markerData.category.ToString());
			markerElement.SetAttribute("type", markerData.type.ToString());
			markerElement.SetAttribute("id", markerData.id.ToString());
			// Numbers are written and read with the invariant culture, as the vectors are.
			markerElement.SetAttribute("range", markerData.range.ToString(CultureInfo.InvariantCulture));
			// Vectors and the quaternion are converted by Utils.ToString; the reader parses them
			// back with Utils.ParsePosition and Utils.ParseQuaternion.
			markerElement.SetAttribute("position", Utils.ToString(markerData.position));
			markerElement.SetAttribute("rotation", Utils.ToString(markerData.rotation));
			markerElement.SetAttribute("localScale", Utils.ToString(markerData.localScale));
			markerElement.SetAttribute("modelName", markerData.modelName);
			markerElement.SetAttribute("offsetY", markerData.offsetY.ToString(CultureInfo.InvariantCulture));
			
			markers.AppendChild(markerElement);
		}
		doc.AppendChild(markers);
		doc.Save(filePath);
	}
}
