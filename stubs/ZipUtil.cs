// Stand-in for the ZipUtil native unzip plug-in: extracts every entry through System.IO.Compression, overwriting.
using System.IO.Compression;

public class ZipUtil {
	public static void Unzip (string zipFilePath, string location) {
		ZipFile.ExtractToDirectory (zipFilePath, location, true);
	}
}
