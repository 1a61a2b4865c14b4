/*
 * Appends lines of text to a log file. The constructor that takes a path creates or empties the
 * file at once. Each WriteMessage call then reopens the file for appending, writes one line and
 * closes it, so no handle stays open between calls.
 */
using UnityEngine;

using System.IO;

namespace DebugLogFile
{
    public class DebugLog 
    {
        private string fileName;
        private FileStream currentFileStream;

        public DebugLog()
        {
            this.fileName = @"\DebugLog\Test_Results.txt";
        } // End Constructor

        public DebugLog(string fileName)
        {
            this.fileName = fileName;
            currentFileStream = File.Create(fileName);
            currentFileStream.Close();
        } // End Constructor


        public void WriteMessage(string currentCategory, string currentMessage)
        {  
            using (FileStream fs = new FileStream(fileName, FileMode.Append, FileAccess.Write))
            {
                using (StreamWriter writer = new StreamWriter(fs))
                {
                    // Category and message are joined with nothing between them, so any spacing
                    // must already be in the message.
                    writer.WriteLine("{0}{1}", currentCategory, currentMessage);
                    writer.Flush();
                } // End using StreamWriter
            } // End using FileStream
        } // End WriteMessage
    } // End DebugLog
} // End DebugLog Namespace
