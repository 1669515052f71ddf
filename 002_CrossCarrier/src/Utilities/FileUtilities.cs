/*
 * Packs in-memory byte arrays into a zip archive and returns the archive's bytes; the two
 * CreateZipFile overloads differ only in taking a list or an array. Each non-null item becomes an
 * entry named image<N>.<fileExtension>, with N counting from 1 in input order, so the extension
 * should be given without a leading dot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace CrossCarrier.Utilities
{
	public static class FileUtilities
	{
		public static byte[] CreateZipFile(List<byte[]> items, string fileExtension)
		{
			var fileNum = 1;
			byte[] theReturnValueBytes;
			using (var theReturnValueStream = new MemoryStream())
			{
				using (var archive = new ZipArchive(theReturnValueStream, ZipArchiveMode.Update, false))
				{
					foreach (var item in items)
					{
						ZipArchiveEntry fileItem = null;
						if (null != item)
						{
							try
							{
								// The number is used up once the entry exists, so a copy that
								// fails deletes its entry and leaves a gap, e.g. image1 and
								// image3; null items take no number.
								var zipItem = archive.CreateEntry("image" + fileNum + "." + fileExtension);
								fileItem = zipItem;
								fileNum++;
								using (var originalFileStream = new MemoryStream(item))
								using (var zipItemStream = zipItem.Open())
								{
									originalFileStream.CopyTo(zipItemStream);
								}
							}
							catch (Exception)
							{
								fileItem?.Delete();
							}
						}
					}
				}

				// The bytes are read only after the archive's using block ends, because disposing
				// the archive writes the zip's central directory; MemoryStream.ToArray still works
				// on the closed stream.
				theReturnValueBytes = theReturnValueStream.ToArray();
			}
			return theReturnValueBytes;
		}

		public static byte[] CreateZipFile(byte[][] items, string fileExtension)
		{
			var fileNum = 1;
			byte[] theReturnValueBytes;
			using (var theReturnValueStream = new MemoryStream())
			{
				using (var archive = new ZipArchive(theReturnValueStream, ZipArchiveMode.Update, false))
				{
					foreach (var item in items)
					{
						ZipArchiveEntry fileItem = null;
						if (null != item)
						{
							try
							{
								var zipItem = archive.CreateEntry("image" + fileNum + "." + fileExtension);
								fileItem = zipItem;
								fileNum++;
								using (var originalFileStream = new MemoryStream(item))
								using (var zipItemStream = zipItem.Open())
								{
									originalFileStream.CopyTo(zipItemStream);
								}
							}
							catch (Exception)
							{
								fileItem?.Delete();
							}
						}
					}
				}

				theReturnValueBytes = theReturnValueStream.ToArray();
			}
			return theReturnValueBytes;
		}
	}
}
