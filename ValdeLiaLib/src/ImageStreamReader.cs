/*
 * Reads single images from one file that holds gzip-compressed blocks, using an ImgStreamIndex to
 * find each block's offset and length. Each getImage call opens the file, reads that block and
 * returns the decompressed bytes.
 */
using System;
using System.Linq;
using System.IO;
using System.IO.Compression;
namespace ValdeLiaLib
{
    public class ImageStreamReader
    {
        private String filename;
        private ValdeLiaLib.ImgStreamIndex idx;

        public ImageStreamReader(String filename, ValdeLiaLib.ImgStreamIndex idx)
        {
            this.filename = filename;
            this.idx = idx;
        }

        public byte[] getImage(int id)
        {
            // An id that is missing from the index gives position 0 and length 0.
            long pos = idx.Pos(id);
            int len = idx.Len(id);
            byte[] compressedBytes = new byte[len];
            using (System.IO.FileStream sourceStream = new System.IO.FileStream(filename,
                System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                sourceStream.Seek(pos, System.IO.SeekOrigin.Begin);
                sourceStream.Read(compressedBytes, 0, len);
                sourceStream.Close();
            }
            
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                using (MemoryStream cmpStream = new MemoryStream(compressedBytes))
                {
                    // Decompresses in 4096-byte chunks until Read returns 0, collecting the output
                    // in the outer memory stream.
                    byte[] bytes = new byte[4096];

                    using (GZipStream gStream = new GZipStream(cmpStream, CompressionMode.Decompress))
                    {
                        int read = gStream.Read(bytes, 0, bytes.Length);
                        while (read > 0)
                        {
                            stream.Write(bytes, 0, read);
                            read = gStream.Read(bytes, 0, bytes.Length);
                        }
                    }
                }
                return stream.ToArray();
            }
        }
    }
}
