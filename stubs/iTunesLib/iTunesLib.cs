// Stand-in for the iTunes COM type library, which can't run here: only what iTunes.cs calls.
// Adding a file reports its path on standard output.
using System;

namespace iTunesLib {
    public interface iTunesApp {
        Playlist LibraryPlaylist { get; }
    }

    public class iTunesAppClass : iTunesApp {
        public Playlist LibraryPlaylist {
            get { return new Playlist(); }
        }
    }

    public class Playlist {
        public void AddFile(string filePath) {
            Console.WriteLine("Added to the iTunes library: " + filePath);
        }
    }
}
