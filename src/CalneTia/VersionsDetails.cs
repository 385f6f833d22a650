/*
 * Holds a table of firmware version entries in an ArrayList and writes it as XML through
 * XmlSerializer. VersionTable is the serialized view: it copies the list out to an array when read
 * and rebuilds the list when assigned. AddVersionsTableItem skips any entry whose Version byte is
 * already present.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

//Define a class to hold our data.
namespace CalneTia
{
	[XmlRoot("VersionDetails")]
	public class VersionsDetails
	{
		
		ArrayList VersionsList;

		public VersionsDetails()
		{
			// Seeds Versions 0 through 3 with the item defaults, then adds one Version 5 entry
			// with its own language count, memory and comment. No Version 4 entry is created.
			VersionsList = new ArrayList();
			for (int i = 0; i < 4; i++)
			{
				VersionItemClass TempVersionItem = new  VersionItemClass();
				TempVersionItem.Version = (byte) i;
				VersionsList.Add(TempVersionItem);
			}
            VersionItemClass TempVersionItem2 = new VersionItemClass();
            TempVersionItem2.Version = 5;
            TempVersionItem2.nLanguage = 6;
            TempVersionItem2.Memory = 4000000;
            TempVersionItem2.Comment = "32Mbit SST Memory; 6 default Languages";
            VersionsList.Add(TempVersionItem2);
		}

		[XmlArray("Versions")]

		public VersionItemClass[] VersionTable
		{
            get
            {
                // Returns a new array, so replacing its slots leaves the list alone, though the
                // items themselves are shared.
                VersionItemClass[] Result = new VersionItemClass[VersionsList.Count];
                VersionsList.CopyTo(Result);

                return Result;
            }
			set
			{
                // A null assignment keeps the current entries; any other array replaces all of
                // them, including the constructor's defaults.
                if (value == null)
                    return;

                VersionsList.Clear();
                foreach (VersionItemClass versionItem in value)
                    VersionsList.Add(versionItem);
			}
		}

		/// <summary>
		/// Returns the list index of the added item, or 0 when an item with the same Version
		/// already exists.
		/// </summary>
		public int AddVersionsTableItem(VersionItemClass NewVersion)
		{
            bool found = false;
            foreach (VersionItemClass versionItem in VersionTable)
            {
                if (NewVersion.Version.Equals(versionItem.Version))
                    found = true;
            }

            if (!found)
                return VersionsList.Add(NewVersion);
            else
                return 0;
		}
		public void SaveToFile(string path)
		{
			XmlSerializer writer = new XmlSerializer(typeof(VersionsDetails));

			XmlWriter file = XmlWriter.Create(path);
			writer.Serialize(file, this);
			file.Close();
		}
	
		public void ClearVersionsTable()
		{
			VersionsList.Clear();
		}
		public class VersionItemClass
		{
			[XmlElement("Version")]
			public byte Version = 0;

			[XmlElement("nLanguages")]
			public byte nLanguage = 2;

			[XmlElement("Memory")]
			public long Memory = 516499;

			[XmlElement("Comment")]
			public string Comment = "4Mbit ATMEL Memory; 2 default Languages";
		}
	}
}
