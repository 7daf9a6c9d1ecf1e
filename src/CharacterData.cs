/*
 * Maps the character XML onto objects: a characters root holds a messages list, and each message
 * carries an introid attribute and a texts list of text entries. CharacterContainer.Load parses
 * the contents of a TextAsset into that shape.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;

public class Character
{
    [XmlAttribute("introid")]
    public int IntroID
    {
        get; set;
    }

    [XmlArray("texts")]
    [XmlArrayItem("text")]
    public string[] Text
    {
        get; set;
    }


}
[XmlRoot("characters")]
public class CharacterContainer
{
    [XmlArray("messages")]
    [XmlArrayItem("message")]
    public List<Character> persons = new List<Character>();

    //读取外部XML文件
    public static CharacterContainer Load(TextAsset file)
    {
        var serializer = new XmlSerializer(typeof(CharacterContainer));
        var reader = new StringReader(file.text);
        var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        var xmlReader = XmlReader.Create(reader, settings);
        // The as cast yields null if the result is not a CharacterContainer, while malformed XML
        // makes Deserialize throw instead.
        var character = serializer.Deserialize(xmlReader) as CharacterContainer;
        reader.Close();
        return character;

    }
}
