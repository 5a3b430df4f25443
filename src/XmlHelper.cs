using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// XML 序列化。The text written starts with the byte-order mark and then "&lt;?xml", which
/// GameDataManager drops and puts back.
/// </summary>
public class XmlHelper<T>
{
    private readonly XmlSerializer serializer = new XmlSerializer(typeof(T));

    /// <summary>
    /// 物件轉成 XML 字串
    /// </summary>
    public string SerializeObjectToString(T obj)
    {
        MemoryStream memoryStream = new MemoryStream();
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
        serializer.Serialize(xmlTextWriter, obj);
        return new UTF8Encoding().GetString(memoryStream.ToArray());
    }

    /// <summary>
    /// XML 字串轉回物件
    /// </summary>
    public T DeserializeObjectToString(string xml)
    {
        return (T)serializer.Deserialize(new StringReader(xml));
    }
}
