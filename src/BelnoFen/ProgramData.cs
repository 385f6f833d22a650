/*
 * Holds two string settings and writes them with XmlSerializer as an XML document whose root
 * element is ProgramData; Save creates the file at the given path, or overwrites it.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace BelnoFen
{
	[XmlRoot("ProgramData")]
	public class ProgramData
	{
		[XmlElement("IDIOM")]
		public string Idiom = "";

        [XmlElement("LastWorkspace")]
        public string LastWorkspace = "";

        public void Save(string path)
        {

            XmlSerializer ser = new XmlSerializer(typeof(ProgramData));

            using (XmlWriter writer = XmlWriter.Create(path))
            {
                ser.Serialize(writer, this);
            }
        }

        public ProgramData()
        {

        }

    }
}
