/*
 * Represents one program entry: a path plus a launch flag. It is written as a FileName element
 * whose LaunchFlag attribute holds the flag and whose text holds the path. SetXml reads the same
 * shape back and reports whether the path exists on disk.
 */
using System.IO;
using System.Xml;

namespace AllLaunch
{
public class SoftItem
{
    public bool launchFlag;
    public string fileName;

    public SoftItem() { }
    public SoftItem(bool inLaunchFlag, string inFileName)
    {
        launchFlag = inLaunchFlag;
        fileName = inFileName;
    }

    public const string XML_ELEMENT = "FileName";
    public const string XML_ATTRIBUTE = "LaunchFlag";

    public void GetXml(XmlTextWriter writer)
    {
        writer.WriteStartElement(XML_ELEMENT);
        // bool.ToString writes "True" or "False", which bool.Parse in SetXml accepts.
        writer.WriteAttributeString(XML_ATTRIBUTE, launchFlag.ToString());
        writer.WriteString(fileName);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Starts at the reader's current node, the FileName start tag, and returns at the first end
    /// tag, so the caller resumes after this element. flgExistFile stays false unless text was read
    /// and File.Exists confirmed it.
    /// </summary>
    public void SetXml(XmlTextReader reader, ref bool flgExistFile)
    {
        flgExistFile = false;
        do
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    if (reader.MoveToFirstAttribute())
                    {
                        // The first attribute is taken as the flag whatever its name; text that is
                        // not a boolean makes bool.Parse throw FormatException.
                        launchFlag = bool.Parse(reader.Value);
                    }
                    break;
                case XmlNodeType.Text:
                    fileName = reader.Value;
                    flgExistFile = File.Exists(fileName);
                    break;
                case XmlNodeType.EndElement:
                    return;
            }
        } while (reader.Read());
    }
}
}
