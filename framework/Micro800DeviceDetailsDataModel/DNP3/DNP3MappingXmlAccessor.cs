/*
 * Converts the DNP3 mapping to and from XML. Read takes the Item children of the root, whatever
 * the root is named, and Write saves every item under a DNP3Mapping root, so a written file reads
 * back the same.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Reads and writes the DNP3 object mapping as XML files (import and export of the mapping page):
    /// &lt;DNP3Mapping&gt;&lt;Item ConfigId="1" ObjectName="Binary Input" HmiTag="BI_0" TagName="Pump" DataType="BOOL"/&gt;...
    /// </summary>
    public class DNP3MappingXmlAccessor
    {
        public IList<DNP3MappingItem> Read(string file)
        {
            // A missing ConfigId becomes 0, and missing text attributes stay null.
            return XDocument.Load(file).Root.Elements("Item").Select(e => new DNP3MappingItem
            {
                ConfigId = (int?)e.Attribute("ConfigId") ?? 0,
                ObjectName = (string)e.Attribute("ObjectName"),
                HmiTag = (string)e.Attribute("HmiTag"),
                TagName = (string)e.Attribute("TagName"),
                DataType = (string)e.Attribute("DataType"),
            }).ToList();
        }

        public void Write(string file, IEnumerable<DNP3MappingItem> items)
        {
            // Null text is written as an empty attribute, so Read returns "" instead of null. The
            // id is written in invariant culture so the cast on Read can parse it.
            new XDocument(new XElement("DNP3Mapping", items.Select(i => new XElement("Item",
                new XAttribute("ConfigId", i.ConfigId.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("ObjectName", i.ObjectName ?? string.Empty),
                new XAttribute("HmiTag", i.HmiTag ?? string.Empty),
                new XAttribute("TagName", i.TagName ?? string.Empty),
                new XAttribute("DataType", i.DataType ?? string.Empty))))).Save(file);
        }
    }
}
