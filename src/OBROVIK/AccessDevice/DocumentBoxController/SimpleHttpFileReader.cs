/*
 * Downloads one resource over plain HTTP on port 80 through a raw TCP socket and returns the body
 * in a MemoryStream rewound to position 0. It sends a single GET, then reads replies in chunks of
 * up to 100000 bytes. Decoded text piles up as header text until the blank line that ends the
 * headers. After that, the Content-Length value, if present, decides when to stop. Without that
 * header the loop runs until the server closes the connection or a receive times out and throws.
 */
using System;
using System.Text;
using System.IO;
using System.Net.Sockets;

namespace OBROVIK.AccessDevice.DocumentBoxController
{
    public class SimpleHttpFileReader
    {
        public Stream downloadFile(string host, string path)
        {
            MemoryStream ms = new MemoryStream();
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            s.Connect(host, 80);
            // The 30000 ms limit applies to each Receive call, not to Connect, which runs before
            // it is set.
            s.ReceiveTimeout = 30000;

            // If the connection did not come up, the empty stream is returned.
            if (s.Connected)
            {
                string strHttpGet = "";

                strHttpGet = strHttpGet + "GET " + path + " HTTP/1.1\r\n";
                strHttpGet += "Accept: */*\r\n";
                strHttpGet = strHttpGet + "Host: " + host + "\r\n";
                strHttpGet += "Connection: Keep-Alive\r\n\r\n";

                Byte[] bbb = System.Text.Encoding.UTF8.GetBytes(strHttpGet);
                s.Send(bbb);

                int recLenth;
                int byteSum = 0;
                int contentLen = 0;
                bool hasReadHttpHeader = false;
                string headerText = "";

                bbb = new Byte[100000];

                while ((recLenth = s.Receive(bbb)) != 0)
                {
                    int httpHeaderLen = 0;
                    if (!hasReadHttpHeader)
                    {
                        int prevHeaderLen = headerText.Length;
                        headerText += System.Text.Encoding.UTF8.GetString(bbb, 0, recLenth);
                        string headerandfile = headerText;
                        if (headerandfile.IndexOf("\r\n\r\n") != -1)
                        {
                            // This is the offset of the body inside the current chunk. For
                            // example, a first 500-byte chunk whose terminator starts at index 120
                            // gives 120 + 4 - 0 = 124, so 376 body bytes are written from offset
                            // 124.
                            httpHeaderLen = headerandfile.IndexOf("\r\n\r\n") + 4 - prevHeaderLen;
                            recLenth -= httpHeaderLen;

                            // The search is limited to the header block, so the same text inside
                            // the body is not picked up. int.Parse accepts the space after the
                            // colon as leading white space.
                            int startindex = headerandfile.IndexOf(CONTENT_LENGTH, 0, headerandfile.IndexOf("\r\n\r\n") + 2, StringComparison.OrdinalIgnoreCase);
                            if (startindex != -1)
                            {
                                int endindex = headerandfile.IndexOf("\r\n", startindex);
                                contentLen = int.Parse(headerandfile.Substring(startindex + CONTENT_LENGTH.Length, endindex - startindex - CONTENT_LENGTH.Length));
                            }
                            else
                            {
                                contentLen = -1;
                            }

                            hasReadHttpHeader = true;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    ms.Write(bbb, httpHeaderLen, recLenth);
                    byteSum += recLenth;
                    // A "Content-Length: 0" header ends the loop right after the header, since
                    // byteSum is then 0 as well.
                    if (contentLen == byteSum) break;
                }
                s.Dispose();
            }
            ms.Position = 0;

            return ms;
        }
        private static readonly string CONTENT_LENGTH = "Content-Length:";
    }
}
