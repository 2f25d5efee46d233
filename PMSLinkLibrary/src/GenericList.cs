/*
 * Holds a List<T> and saves or loads it as XML with XmlSerializer, either to the file in Path or
 * to a given file. Both directions report failure as false instead of throwing. Deserialize
 * replaces the held list with the file's content only when reading succeeds. Path starts as
 * GenericList.xml, a relative name resolved against the current directory.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace PMSLinkLibrary
{
	public class GenericList<T>
	{
        private List<T> myList = new List<T>();
        private string _path = "GenericList.xml";

		public List<T> List
		{
			get { return myList; }
			// The setter accepts null. Serialize then throws on myList.GetType(), which is caught,
			// and returns false.
			set { myList = value; }
		}

        /// <summary>
        /// Property to hold the path name for Serialize/Deserialize methods.       
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Returns false without touching the disk when Path is null or empty.
        /// </summary>
        public bool Serialize()
        {
            if (string.IsNullOrEmpty (Path))
                return false;
            return Serialize(Path);
        }
        /// <summary>
        /// To Serialize the List to an xml file.   
        /// </summary>
        /// <param name="File">Full XmlFile Path, for Load and Save.</param>
        /// <returns></returns>
        public bool Serialize(string File)
        {
            try
            {
                // StreamWriter creates or overwrites the file. Any error, such as a missing
                // folder, denied access or a T that XmlSerializer cannot handle, is caught and
                // returned as false.
                using (TextWriter Filestream = new StreamWriter(File))
                {
                    XmlSerializer s = new XmlSerializer(myList.GetType());
                    s.Serialize(Filestream, myList);
                    Filestream.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        public bool Deserialize()
        {
            if (string.IsNullOrEmpty(Path))
                return false;
            return Deserialize(Path);
        }
        public bool Deserialize(string File)
        {
            try
            {
                // FileMode.Open needs an existing file. A missing file throws and the method
                // returns false, leaving the current list unchanged.
                using (FileStream FS = new FileStream(File, FileMode.Open))
                {
                    // DTD processing is prohibited and no resolver is set, so the reader does not
                    // load external entities or documents.
                    XmlReader reader = new XmlTextReader(FS) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    XmlSerializer s = new XmlSerializer(myList.GetType());
                    myList = (List<T>)s.Deserialize(reader);
                    FS.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
