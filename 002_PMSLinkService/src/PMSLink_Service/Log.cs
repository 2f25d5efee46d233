using System.IO;

namespace PMSLink_Service
{
    public class Log
    {
        public static void WriteLogFile(string sLine)
        {
            string strMess = CommonPMSLink.GetServiceName();
            // Appends to a file named after the service under c:\TEMP, which must already exist.
            // OpenOrCreate plus the seek to the end keeps earlier lines.
            FileStream o = new FileStream("c:\\TEMP\\" + strMess + ".log", FileMode.OpenOrCreate, FileAccess.Write);
            System.IO.StreamWriter myWriter = new System.IO.StreamWriter(o);
            myWriter.BaseStream.Seek(0, SeekOrigin.End);
            myWriter.WriteLine(sLine);
            myWriter.Flush();
            myWriter.Close();
        }
    }
}
