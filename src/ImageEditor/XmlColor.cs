using System.Drawing;
using System.Xml.Serialization;

namespace ImageEditor
{
    /// <summary>
    /// Lets XmlSerializer store a Color: the element's text is the colour's ARGB value, so alpha
    /// is kept.
    /// </summary>
    public class XmlColor
    {
        private Color color = Color.Black;

        public XmlColor()
        {
        }

        public XmlColor(Color c)
        {
            color = c;
        }

        [XmlText]
        public int Argb
        {
            get { return color.ToArgb(); }
            set { color = Color.FromArgb(value); }
        }

        public static implicit operator Color(XmlColor x)
        {
            return x.color;
        }

        public static implicit operator XmlColor(Color c)
        {
            return new XmlColor(c);
        }
    }
}
