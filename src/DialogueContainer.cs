/*
 * Reads dialogue chapters from an XML text asset with XmlSerializer into a list of Dialogue
 * records, each an id with its lines and choices.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// One chapter element has an id attribute, source lines and option strings; a missing array stays
/// null.
/// </summary>
public class Dialogue
{
    [XmlAttribute("id")]
    public int ID { get; set; }

    [XmlArray("sources"), XmlArrayItem("source")]
    public string[] Source { get; set; }

    [XmlArray("options"), XmlArrayItem("option")]
    public string[] Option { get; set; }
}
[XmlRoot("dialogues")]
public class DialogueContainer
{
    [XmlArray("chapters"), XmlArrayItem("chapter")]
    public List<Dialogue> dialogues = new List<Dialogue>();
    public static DialogueContainer Load(TextAsset file)
    {
        var serializer = new XmlSerializer(typeof(DialogueContainer));
        var reader = new StringReader(file.text);
        // DTDs are skipped and no resolver is set, so no external entities are fetched while the
        // text loads.
        var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
        var xmlReader = XmlReader.Create(reader, settings);
        // Deserialize throws InvalidOperationException on malformed XML or an unexpected root
        // element instead of returning null.
        var container = serializer.Deserialize(xmlReader) as DialogueContainer;
        reader.Close();      
        return container;
    }

}
