/*
 * Represents a titled group of SoftItem entries in insertion order. Index-based members ignore
 * out-of-range indexes: Remove and SetLaunchFlag do nothing, and GetFileName returns "". The group
 * is written as a SoftManage element with a Title attribute and one FileName child per entry.
 * Reading it back keeps only entries whose file exists.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace AllLaunch
{
public class SoftList
{
    public string Title
    {
        get { return m_title; }
        set { m_title = value; }
    }
    public int Count
    {
        get { return m_items.Count; }
    }
    public void Add(bool inLaunchFlag, string inFileName)
    {
        m_items.Add(new SoftItem(inLaunchFlag, inFileName));
    }
    public void Remove(int index)
    {
        if ((0 <= index) && (index < m_items.Count))
        {
            m_items.RemoveAt(index);
        }
    }
    /// <summary>
    /// Builds new SoftItem objects, so changing a flag on the clone leaves this list unchanged.
    /// </summary>
    public SoftList Clone()
    {
        SoftList newList = new SoftList();
        newList.Title = String.Copy(m_title);
        foreach (SoftItem item in m_items)
        {
            newList.Add(item.launchFlag, item.fileName);
        }
        return newList;
    }

    public void SetLaunchFlag(int index, bool flag)
    {
        if ((0 <= index) && (index < m_items.Count))
        {
            m_items[index].launchFlag = flag;
        }
    }

    public string GetFileName(int index)
    {
        string fileName = "";
        if ((0 <= index) && (index < m_items.Count))
        {
            fileName = m_items[index].fileName;
        }
        return fileName;
    }

    /// <summary>
    /// A public GetEnumerator is enough for foreach; the list is walked live, so changing it during
    /// the loop makes List throw.
    /// </summary>
    public IEnumerator<SoftItem> GetEnumerator()
    {
        foreach (SoftItem item in m_items)
        {
            yield return item;
        }
    }

    //-------------------------------------- preverence
    private const string XML_ELEMENT = "SoftManage";
    private const string XML_ATTRIBUTE = "Title";
    private string m_title = "";
    /// <summary>
    /// The capacity is only a size hint; the form's Add button enforces the limit.
    /// </summary>
    private List<SoftItem> m_items = new List<SoftItem>(APL.MAX_LIST_NUM);

    public void GetXmlTextWriter(XmlTextWriter writer)
    {
        writer.WriteStartElement(XML_ELEMENT);
        writer.WriteAttributeString(XML_ATTRIBUTE, m_title);
        foreach (SoftItem item in m_items)
        {
            item.GetXml(writer);
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Returns true if at least one element was read; stops at the end of the group, which is its
    /// first end tag (SoftItem reads each FileName through its own end tag) or its empty start tag.
    /// </summary>
    public bool SetXmlTextReader(XmlTextReader reader)
    {
        // A return of false means the reader reached an end tag or the end of the stream before
        // finding any element.
        bool elementRead = false;
        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    elementRead = true;
                    // This is computed before SetVariableByElementName because
                    // MoveToFirstAttribute moves the reader onto the attribute node, where Name
                    // and IsEmptyElement no longer describe the element.
                    bool emptyGroup = reader.IsEmptyElement && XML_ELEMENT == reader.Name;
                    SetVariableByElementName(reader.Name, reader);
                    if (emptyGroup)
                    {
                        return elementRead;
                    }
                    break;
                case XmlNodeType.EndElement:
                    return elementRead;
            }
        }
        return elementRead;
    }

    /// <summary>
    /// Element names other than SoftManage and FileName are skipped without reading their content.
    /// </summary>
    private void SetVariableByElementName(string elementName, XmlTextReader reader)
    {
        switch (elementName)
        {
            case XML_ELEMENT:
                if (reader.MoveToFirstAttribute())
                {
                    m_title = reader.Value;
                }
                break;
            case SoftItem.XML_ELEMENT:
                SoftItem item = new SoftItem();
                bool existFileFlag = false;
                item.SetXml(reader, ref existFileFlag);
                // Entries whose file no longer exists are dropped, so a loaded group can be
                // shorter than the one that was saved.
                if (existFileFlag)
                {
                    m_items.Add(item);
                }
                break;
        }

    }
}
}
