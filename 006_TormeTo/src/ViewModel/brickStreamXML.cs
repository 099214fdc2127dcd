/*
 * Maps an XML metrics document for XmlSerializer. Metrics is the outer element, holding device
 * Properties and one ReportData. ReportData holds one Report, Report holds one Object, and Object
 * holds a list of Count entries. Attributes map to XML attributes and elements to child elements
 * by the names given, and every time and count value stays a string, so callers parse them
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace TormeTo.ViewModel
{
    [XmlRoot(ElementName = "Properties")]
    public class Properties
    {
        [XmlElement(ElementName = "MacAddress")]
        public string MacAddress { get; set; }
        [XmlElement(ElementName = "IpAddress")]
        public string IpAddress { get; set; }
        [XmlElement(ElementName = "HttpPort")]
        public string HttpPort { get; set; }
        [XmlElement(ElementName = "HttpsPort")]
        public string HttpsPort { get; set; }
        [XmlElement(ElementName = "HostName")]
        public string HostName { get; set; }
        [XmlElement(ElementName = "HwPlatform")]
        public string HwPlatform { get; set; }
        [XmlElement(ElementName = "Timezone")]
        public string Timezone { get; set; }
        [XmlElement(ElementName = "DST")]
        public string DST { get; set; }
        [XmlElement(ElementName = "DeviceType")]
        public string DeviceType { get; set; }
        [XmlElement(ElementName = "SerialNumber")]
        public string SerialNumber { get; set; }
    }

    /// <summary>
    /// Enters, Exits and both times arrive as attribute strings; converting them to numbers or
    /// dates is left to the code that reads them.
    /// </summary>
    [XmlRoot(ElementName = "Count")]
    public class Count
    {
        [XmlAttribute(AttributeName = "StartTime")]
        public string StartTime { get; set; }
        [XmlAttribute(AttributeName = "EndTime")]
        public string EndTime { get; set; }
        [XmlAttribute(AttributeName = "Enters")]
        public string Enters { get; set; }
        [XmlAttribute(AttributeName = "Exits")]
        public string Exits { get; set; }
        [XmlAttribute(AttributeName = "Status")]
        public string Status { get; set; }
    }

    [XmlRoot(ElementName = "Object")]
    public class BObject
    {
        /// <summary>
        /// XmlElement on a list makes each Count a repeated child directly under Object, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement(ElementName = "Count")]
        public List<Count> Count { get; set; }
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }
        [XmlAttribute(AttributeName = "DeviceId")]
        public string DeviceId { get; set; }
        /// <summary>
        /// XML names are case-sensitive, so this matches only an attribute spelled exactly
        /// Devicename.
        /// </summary>
        [XmlAttribute(AttributeName = "Devicename")]
        public string Devicename { get; set; }
        [XmlAttribute(AttributeName = "ObjectType")]
        public string ObjectType { get; set; }
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
    }

    [XmlRoot(ElementName = "Report")]
    public class BReport
    {
        [XmlElement(ElementName = "Object")]
        public BObject Object { get; set; }
        [XmlAttribute(AttributeName = "Date")]
        public string Date { get; set; }
    }

    [XmlRoot(ElementName = "ReportData")]
    public class ReportData
    {
        [XmlElement(ElementName = "Report")]
        public BReport Report { get; set; }
        [XmlAttribute(AttributeName = "Interval")]
        public string Interval { get; set; }
        
    }

    /// <summary>
    /// XmlRoot here names the document element when Metrics is the type given to the serializer; on
    /// the nested types it applies only if they are serialized on their own.
    /// </summary>
    [XmlRoot(ElementName = "Metrics")]
    public class Metrics
    {
        [XmlElement(ElementName = "Properties")]
        public Properties Properties { get; set; }
        [XmlElement(ElementName = "ReportData")]
        public ReportData ReportData { get; set; }
        [XmlAttribute(AttributeName = "SiteId")]
        public string SiteId { get; set; }
        [XmlAttribute(AttributeName = "Sitename")]
        public string Sitename { get; set; }
        [XmlAttribute(AttributeName = "DeviceId")]
        public string DeviceId { get; set; }
        [XmlAttribute(AttributeName = "Devicename")]
        public string Devicename { get; set; }
        [XmlAttribute(AttributeName = "DivisionId")]
        public string DivisionId { get; set; }
    }
}
