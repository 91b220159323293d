/*
 * Runs a blocking TCP print listener on frmMain.FPort that serves one client at a time. It decodes
 * each connection's bytes as UTF-8 until a closing ReportRequest tag appears, then hands the text
 * to TemplateClass.PrintXML. It replies with a small ReportResponse XML, code 200 or 500 plus the
 * returned message, and closes the socket. A bind failure exits the application. Once listening
 * starts the method never returns, so it needs a thread of its own.
 */
using System;
using System.Text;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Xsl;
using System.Xml.Schema;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using log4net;

using FastReport;
using FastReport.Utils;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DrabeFen.classes {
    class SocketClass {
        public void StartReceive() {
            // Accepts connections on every local IPv4 interface.
            IPEndPoint Ip = new IPEndPoint(IPAddress.Any, frmMain.FPort);
            Socket Sck = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try {
                Sck.Bind(Ip);
                string Notice = "打印服务已启动(" + frmMain.FPort.ToString() + ")  打印机:";
                if (frmMain.FLanguage == "English") {
                    Notice = "PMS Local Interface is running ("+frmMain.FPort.ToString()+")  Printer:";
                }

                if (frmMain.FPrintName.Trim() == "") {
                    if (frmMain.FLanguage == "English") {
                        Notice += "(default)";
                    }
                    else {
                        Notice += "(默认)";
                    }
                }
                else {
                    Notice += frmMain.FPrintName;
                }
                new ErrClass().WriteLog(Notice, true);
            }
            catch (Exception Ex) {
                new ErrClass().WriteLog(Ex.Message, true);
                // Without a bound socket there is nothing to serve, so the whole application is
                // asked to exit.
                Application.Exit();
                return;
            }

            while (true) {
                Socket Cli = null;
                try {
                    Sck.Listen(100);
                    Cli = Sck.Accept();
                    string mystr = "";
                    byte[] myByte = new byte[256 * 1024];
                    int mylen = 0;
                    // One decoder for the whole connection keeps state between Receive calls. A
                    // multi-byte character split across two reads is therefore still decoded
                    // correctly.
                    Decoder utf8 = Encoding.UTF8.GetDecoder();
                    do {
                        mylen = Cli.Receive(myByte, myByte.Length, SocketFlags.None);
                        // Zero means the peer closed its side; the loop stops, and whatever text
                        // has arrived is still passed to PrintXML.
                        if (mylen <= 0)
                            break;
                        char[] chars = new char[utf8.GetCharCount(myByte, 0, mylen)];
                        utf8.GetChars(myByte, 0, mylen, chars, 0);
                        mystr += new string(chars);
                        // Once at least 15 characters (the length of "<ReportRequest>") have
                        // arrived and that tag, compared case-insensitively, appears nowhere in
                        // them, the request is abandoned through the catch below.
                        if (mystr.Length >= "<ReportRequest>".Length && mystr.ToUpper().IndexOf("<ReportRequest>".ToUpper()) < 0) {
                            //XML格式错误
                            throw new ApplicationException("XML格式错误,找不到<ReportRequest>节点");
                        }
                    } while (mystr.ToUpper().IndexOf("</ReportRequest>".ToUpper()) < 0);

                    #region 处理订单XML文件

                    // 验证报表定义
                    string msg = "";

                    // 调用打印
                    bool printFlag = TemplateClass.GetInstance().PrintXML(mystr, ref msg);
                    //构造返回的XML文件
                    string sRe = "<ReportResponse>\r\n";
                    if (printFlag) {
                        sRe += "<ResultCode>200</ResultCode>\r\n";
                    }
                    else {
                        sRe += "<ResultCode>500</ResultCode>\r\n";
                    }

                    // Escaping stops characters such as & or < in the message from breaking the
                    // response XML.
                    sRe += "<ResultMessage>" + System.Security.SecurityElement.Escape(msg) + "</ResultMessage>\r\n";

                    sRe += "</ReportResponse>";
                    // A trailing NUL character follows the closing tag as a terminator for the
                    // client.
                    sRe += "\0";
                    byte[] mybyte = Encoding.UTF8.GetBytes(sRe);
                    Cli.Send(mybyte);
                    Cli.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    Cli.Close();
                    #endregion
                    Thread.Sleep(100);
                }
                catch (Exception ie) {
                    // Per-connection errors are logged with false as the second argument and the
                    // client socket is closed. The loop then goes back to accepting.
                    new ErrClass().WriteLog(ie.Message, false); 
                    if (Cli != null) {
                        Cli.Close();
                    }
                }
            }
        }
    }
}
