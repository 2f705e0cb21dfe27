// Stand-in for Mono's small XML parser: reads the text with System.Xml and hands back the tree as
// System.Security.SecurityElement nodes (tag, attributes, text, children).
using System.Security;
using System.Xml;

namespace Mono.Xml
{
    public class SecurityParser
    {
        private SecurityElement m_root;

        public void LoadXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            m_root = ToElement(doc.DocumentElement);
        }

        public SecurityElement ToXml()
        {
            return m_root;
        }

        private static SecurityElement ToElement(XmlElement node)
        {
            SecurityElement element = new SecurityElement(node.Name);
            foreach (XmlAttribute attr in node.Attributes)
            {
                element.AddAttribute(attr.Name, SecurityElement.Escape(attr.Value));
            }
            string text = null;
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child is XmlElement)
                {
                    element.AddChild(ToElement((XmlElement)child));
                }
                else if (child is XmlText || child is XmlCDataSection)
                {
                    text += child.Value;
                }
            }
            if (text != null)
            {
                element.Text = SecurityElement.Escape(text.Trim());
            }
            return element;
        }
    }
}
