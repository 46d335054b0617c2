/*
 * Holds the user settings as seven public fields and moves them to and from an XML document.
 * GetXmlTextWriter emits a Config root with one child element per setting, holding the value's
 * ToString text. SetXmlTextReader walks a reader forward, remembers the last opened element name
 * and parses each following text node into the field of that name. Writing and reading share the
 * same element-name constants, so renaming one changes the file format.
 */
using System;
using System.Xml;

namespace AllLaunch {
    public class Config {
        private const string XML_MAIN_ELEMENT = "Config";

        private const string XML_TOP_FRONT = "TopFront";
        private const string XML_TASK_TRAY = "TaskTray";
        private const string XML_START_UP_TRAY = "StartUpTray";
        private const string XML_START_UP_LAUNCH = "StartUpLaunch";
        private const string XML_START_UP_LAUNCH_MIN = "StartUpLaunchMin";
        private const string XML_KILL = "Kill";
        private const string XML_TITLE_INDEX = "TitleIndex";

        public bool TopFront;
        public bool TaskTray;
        public bool StartUpTray;
        public bool StartUpLaunch;
        public bool StartUpLaunchMin;
        public bool Kill;
        public int TitleIndex;

        /// <summary>
        /// Writes a complete document, declaration included, so the writer must be fresh; closing
        /// or flushing it is left to the caller. Booleans come out as "True"/"False", which
        /// bool.Parse reads back.
        /// </summary>
        public void GetXmlTextWriter(XmlTextWriter writer) {
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement(XML_MAIN_ELEMENT);

            writer.WriteStartElement(XML_TOP_FRONT);
            writer.WriteString(this.TopFront.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement(XML_TASK_TRAY);
            writer.WriteString(this.TaskTray.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement(XML_START_UP_TRAY);
            writer.WriteString(this.StartUpTray.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement(XML_START_UP_LAUNCH);
            writer.WriteString(this.StartUpLaunch.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement(XML_START_UP_LAUNCH_MIN);
            writer.WriteString(this.StartUpLaunchMin.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement(XML_KILL);
            writer.WriteString(this.Kill.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement(XML_TITLE_INDEX);
            writer.WriteString(this.TitleIndex.ToString());
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        public void SetXmlTextReader(XmlTextReader reader) {
            String prevNodeName = "";

            while (reader.Read()) {
                XmlNodeType nType = reader.NodeType;
                if (nType == XmlNodeType.Element) {
                    prevNodeName = reader.Name;
                } else if (nType == XmlNodeType.Text) {
                    SetConfigByElementName(prevNodeName, reader.Value);
                } else if (nType == XmlNodeType.EndElement
                        && XML_MAIN_ELEMENT == reader.Name) {
                    // Stops at the closing Config tag, leaving the reader positioned there for the
                    // caller.
                    break;
                }
            }
        }

        /// <summary>
        /// Unknown element names fall to default and are ignored, so extra elements do not break
        /// loading. A malformed value makes bool.Parse or int.Parse throw FormatException, which
        /// escapes SetXmlTextReader with earlier fields already set.
        /// </summary>
        private void SetConfigByElementName(string elementName, string value) {
            switch (elementName) {
                case XML_TOP_FRONT:
                    this.TopFront = bool.Parse(value);
                    break;
                case XML_TASK_TRAY:
                    this.TaskTray = bool.Parse(value);
                    break;
                case XML_START_UP_TRAY:
                    this.StartUpTray = bool.Parse(value);
                    break;
                case XML_START_UP_LAUNCH:
                    this.StartUpLaunch = bool.Parse(value);
                    break;
                case XML_START_UP_LAUNCH_MIN:
                    this.StartUpLaunchMin = bool.Parse(value);
                    break;
                case XML_KILL:
                    this.Kill = bool.Parse(value);
                    break;
                case XML_TITLE_INDEX:
                    this.TitleIndex = int.Parse(value);
                    break;
                default:
                    break;
            }
        }
    }
}
