/*
 * Checks that a path is given and exists, then adds that file to the iTunes library playlist
 * through the iTunes COM interface, reporting every failure as an ApplicationException.
 */
using System;
using System.IO;
using iTunesLib;

namespace Dradarix.iPodConverter {
    public class iTunes {

        public void AddFile(string fileName) {
            if (String.IsNullOrEmpty(fileName)) {
                throw new ApplicationException("A filename was not passed to AddFile, unable to continue");
            }
            // Existence is checked before any COM object is created, so a bad path fails without
            // touching iTunes.
            FileInfo fi = new FileInfo(fileName);
            if (!fi.Exists) {
                throw new ApplicationException("An error occurred, unable to add the file '" + fileName + "' does not exist");
            }
            try {
                iTunesApp app = new iTunesAppClass();
                app.LibraryPlaylist.AddFile(fileName);
            } catch (Exception ex) {
                // The COM error's message goes into the text and the exception itself is kept as
                // the inner exception.
                throw new ApplicationException("An error occurred, unable to add the file '" + fileName + "'.\nThe error was:\n\n" + ex.Message, ex);
            }
        }

    }
}
