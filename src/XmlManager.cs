/*
 * Writes and reads the save file: turns an object into XML text and back with XmlSerializer, and
 * creates, loads, checks and deletes the file at a path.
 */
using System;
using System.IO;
using System.Xml.Serialization;

public class XmlManager
{
    //对象序列化为XML字符串
    public string serializeObject(object pObject, Type ty)
    {
        var serializer = new XmlSerializer(ty);
        var writer = new StringWriter();
        serializer.Serialize(writer, pObject);
        return writer.ToString();
    }

    //XML字符串反序列化为对象
    public object deserializeObject(string pXmlizedString, Type ty)
    {
        var serializer = new XmlSerializer(ty);
        var reader = new StringReader(pXmlizedString);
        return serializer.Deserialize(reader);
    }

    //创建XML文件
    public void createXML(string fileName, string thisData)
    {
        File.WriteAllText(fileName, thisData);
    }

    //读取XML文件
    public string loadXML(string fileName)
    {
        return File.ReadAllText(fileName);
    }

    //判断是否存在文件
    public bool hasFile(string fileName)
    {
        return File.Exists(fileName);
    }

    //删除文件
    public void deleteXML(string fileName)
    {
        File.Delete(fileName);
    }
}
