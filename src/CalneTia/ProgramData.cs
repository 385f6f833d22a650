/*
 * Holds two string settings and writes them to a file as XML, with each field becoming an element
 * named by its attribute.
 */
using System.Xml;
using System.Xml.Serialization; 
namespace CalneTia
{
	[XmlRoot("ProgramData")]
	public class ProgramData
	{
		[XmlElement("IDIOM")]
		public string Idiom = "";

		[XmlElement("LastWorkspace")]
		public string LastWorkspace = "";
        
	    /// <summary>
	    /// XmlSerializer needs a public parameterless constructor to handle this type.
	    /// </summary>
	    public ProgramData() {}

	    public void Save(string path)
	    {
	        XmlSerializer s = new XmlSerializer(typeof(ProgramData));
	        XmlWriter w = XmlWriter.Create(path);
			s.Serialize(w, this);
	        w.Close();
	    }
	}


}
