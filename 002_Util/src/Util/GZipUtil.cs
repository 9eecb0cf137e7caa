/*
 * Converts text to and from a UTF-8, gzip-compressed, Base64 string. Decompress reverses Compress.
 * A failure inside either method's try block yields null rather than an exception; Decompress also
 * logs a warning. When the gzip stream cannot report its length, decompression reads byte by byte
 * into a static queue, which is reused across calls and cleared before and after each use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using UnityEngine;

namespace Util
{
    public static class GZipUtil
    {
        static Queue<byte> s_bufferQueue = new Queue<byte>();

        /// <summary>
        ///     GZip 형식으로 문자열을 압축하고 Base64 인코딩한 문자열을 반환합니다.
        /// </summary>
        /// <param name="source">압축할 문자열</param>
        /// <returns></returns>
        public static string Compress(string source)
        {
            string result;
            var sourceBytes = Encoding.UTF8.GetBytes(source);
            using (var strm = new MemoryStream())
            {
                using (var zip = new GZipOutputStream(strm))
                {
                    try
                    {
                        zip.Write(sourceBytes, 0, sourceBytes.Length);
                        // Close writes the gzip trailer before the bytes are taken. ToArray still
                        // works on the MemoryStream after it is closed.
                        zip.Close();
                        result = Convert.ToBase64String(strm.ToArray());
                    }
                    catch
                    {
                        // Any failure while writing or encoding returns null instead of partial
                        // output.
                        result = null;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        ///     GZip 형식으로 압축된 Base64 인코딩된 문자열의 압축을 해제하여 반환합니다.
        /// </summary>
        /// <param name="base64String">압축 해제할 문자열</param>
        /// <returns></returns>
        public static string Decompress(string base64String)
        {
            string result = null;
            // Null or empty input returns null without attempting a decode.
            if (!string.IsNullOrEmpty(base64String))
            {
                try
                {
                    var buffer = Convert.FromBase64String(base64String);
                    using (var strmIn = new MemoryStream(buffer))
                    {
                        using (var unZip = new GZipInputStream(strmIn))
                        {
                            byte[] sourceBytes;
                            // A length is used only when the stream is seekable. Otherwise it is
                            // 0, and the byte-by-byte path below runs.
                            int length = unZip.CanSeek ? (int) unZip.Length : 0;
                            if (length > 0)
                            {
                                // A single Read call may return fewer bytes than asked for, so
                                // reading continues until the end of the stream.
                                using (var strmOut = new MemoryStream())
                                {
                                    unZip.CopyTo(strmOut);
                                    sourceBytes = strmOut.ToArray();
                                }
                            }
                            else
                            {
                                s_bufferQueue.Clear();
                                int b;
                                // The loop stops at end of stream (-1).
                                while ((b = unZip.ReadByte()) >= 0)
                                {
                                    s_bufferQueue.Enqueue((byte)b);
                                }
                                sourceBytes = s_bufferQueue.ToArray();        
                                s_bufferQueue.Clear();
                            }
                            // The bytes are decoded as UTF-8, matching the encoding Compress uses.
                            result = Encoding.UTF8.GetString(sourceBytes);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Invalid Base64 or corrupt gzip data ends here, returning null after the
                    // warning.
                    result = null;
                    Debug.LogWarning(e.ToString());
                }
            }
            return result;
        }
    }
}
