/*
 * Runs a blocking TCP message listener on the chat port across all IPv4 addresses. Each accepted
 * connection is read until the sender closes it, decoded as one UTF-8 message, logged with the
 * sender's address and shown by the main form; blank messages are dropped. A bind or listen
 * failure is logged and ends the method; otherwise it never returns.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace DrabeFen.classes {
    class ChatClass {
        // 每个连接带来一条消息：到连接结束为止的 UTF-8 文本
        public void StartReceive() {
            IPEndPoint Ip = new IPEndPoint(IPAddress.Any, frmMain.FChatPort);
            Socket Sck = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try {
                Sck.Bind(Ip);
                Sck.Listen(100);
                string Notice = "消息服务已启动(" + frmMain.FChatPort.ToString() + ")";
                if (frmMain.FLanguage == "English") {
                    Notice = "Chat Service is running (" + frmMain.FChatPort.ToString() + ")";
                }
                new ErrClass().WriteLog(Notice, true);
            }
            catch (Exception Ex) {
                new ErrClass().WriteLog(Ex.Message, true);
                return;
            }

            // Connections are served strictly in turn, so a sender that never closes its side
            // holds up every later one.
            while (true) {
                try {
                    using (Socket Cli = Sck.Accept()) {
                        IPEndPoint Point = (IPEndPoint)Cli.RemoteEndPoint;
                        MemoryStream ms = new MemoryStream();
                        byte[] myByte = new byte[4096];
                        int mylen;
                        while ((mylen = Cli.Receive(myByte)) > 0) {
                            ms.Write(myByte, 0, mylen);
                        }
                        // Decoding only after the whole stream is collected keeps a character
                        // split across two 4096-byte reads intact.
                        string message = Encoding.UTF8.GetString(ms.ToArray());
                        if (message.Trim() != "") {
                            new ErrClass().WriteLog(Point.Address.ToString() + ": " + message, true);
                            frmMain.pMainForm.PShowChatMessage(message);
                        }
                    }
                }
                catch (Exception ie) {
                    new ErrClass().WriteLog(ie.Message, false);
                }
            }
        }
    }
}
