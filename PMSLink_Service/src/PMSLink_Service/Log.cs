/*
 * Appends one line to a log file under c:\TEMP that is named after the service, creating the file
 * if it does not exist.
 */
using System.IO;

namespace PMSLink_Service
{
    public class Log
    {
        public static void WriteLogFile(string sLine)
        {
            string strServiceName = CommonPMSLink.GetServiceName();
            FileStream oFileStream = new FileStream("c:\\TEMP\\" + strServiceName + ".log", FileMode.OpenOrCreate, FileAccess.Write);
            System.IO.StreamWriter myWriter = new System.IO.StreamWriter(oFileStream);
            // OpenOrCreate keeps the existing content and starts at the beginning, so this seek
            // makes each write an append rather than an overwrite.
            myWriter.BaseStream.Seek(0, SeekOrigin.End);
            myWriter.WriteLine(sLine);
            myWriter.Flush();
            myWriter.Close();
        }
    }
}
