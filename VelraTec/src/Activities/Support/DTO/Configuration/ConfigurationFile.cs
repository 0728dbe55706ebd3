/*
 * Deserializes the add-in's tender configuration from an XML file; Load reopens and rereads the
 * file at FilePath on every call and keeps no cached copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace VelraTec.Activities.Support.DTO.Configuration
{
    /// <summary>
    /// The add-in's configuration file, CommonApplicationData\RetailHero\VelraTec.Configuration.xml,
    /// read with XML Serialization; it holds the <code>TenderList</code>.
    /// </summary>
    [XmlRoot("Configuration")]
    public class ConfigurationFile
    {
        public static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RetailHero", "VelraTec.Configuration.xml");

        [XmlArray("TenderList")]
        public List<Tender> Tenders { get; set; } = new List<Tender>();

        public static ConfigurationFile Load()
        {
            // A missing file throws from File.OpenRead and malformed XML throws from Deserialize;
            // the using closes the stream either way.
            using (var stream = File.OpenRead(FilePath))
                return (ConfigurationFile)new XmlSerializer(typeof(ConfigurationFile)).Deserialize(stream);
        }
    }
}
