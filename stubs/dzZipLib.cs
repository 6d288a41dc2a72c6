// Replacement for the dzZipLib library: unpacks a zip file into a folder through System.IO.Compression,
// overwriting what is there; a corrupt zip throws.
using System.IO;
using System.IO.Compression;

namespace dzZipLib {
	public class dzZipLib {
		public void UnZipFiles(string folder, string zipFile) {
			using (ZipArchive zip = ZipFile.OpenRead(zipFile)) {
				foreach (ZipArchiveEntry entry in zip.Entries) {
					string target = Path.Combine(folder, entry.FullName);
					if (entry.Name == "") {
						Directory.CreateDirectory(target);
						continue;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					entry.ExtractToFile(target, true);
				}
			}
		}
	}
}
