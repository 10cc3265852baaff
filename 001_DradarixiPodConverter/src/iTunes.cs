using System;
using System.IO;
using iTunesLib;

namespace Dradarix.iPodConverter {
    public class iTunes {

        public void AddFile(string fileName) {
            if (fileName == null) {
                throw new ApplicationException("A filename was not passed to AddFile, unable to continue");
            }
            // An empty or malformed name makes the FileInfo constructor throw ArgumentException,
            // which reaches the caller unwrapped.
            FileInfo fi = new FileInfo(fileName);
            if (!fi.Exists) {
                throw new ApplicationException("An error occurred, unable to add the file '" + fileName + "' does not exist");
            }
            try {
                iTunesApp app = new iTunesAppClass();
                app.LibraryPlaylist.AddFile(fileName);
            } catch (Exception ex) {
                // Only the inner message is kept; the original exception and stack trace are not
                // attached.
                throw new ApplicationException("An error occurred, unable to add the file '" + fileName + "'.\nThe error was:\n\n" + ex.Message);
            }
        }

    }
}
