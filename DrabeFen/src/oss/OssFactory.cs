/*
 * Implements IOssFactory over plain HTTP with WebClient. Each key is one URL on a fixed server;
 * files are read with GET and written with PUT, lists come from a prefix query whose Key elements
 * are collected, and existence is a HEAD request. Every method catches its own errors, logs them
 * through log4net and answers null, false or an empty list, so callers see failure only in the
 * result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using log4net;

namespace DrabeFen.oss {
    /// <summary>
    /// The bucket of the update server, over plain HTTP; a key's "/" is written "%2F" in its URL.
    /// </summary>
    class OssFactory : IOssFactory {
        private string serverUrl = "http://update-files.example/";

        private string KeyUrl(string key) {
            // report/a/one.txt becomes report%2Fa%2Fone.txt, so the whole key is a single path
            // segment.
            return serverUrl + key.Replace("/", "%2F");
        }

        private WebClient NewClient() {
            WebClient wc = new WebClient();
            wc.Encoding = Encoding.UTF8;
            return wc;
        }

        public string ReadFile(string key) {
            try {
                using (WebClient wc = NewClient()) {
                    return wc.DownloadString(KeyUrl(key));
                }
            }
            catch (Exception ex) {
                logger.Error("ReadFile " + key, ex);
                return null;
            }
        }

        public bool CreateFile(string key, string str) {
            try {
                using (WebClient wc = NewClient()) {
                    wc.UploadString(KeyUrl(key), "PUT", str);
                }
                return true;
            }
            catch (Exception ex) {
                logger.Error("CreateFile " + key, ex);
                return false;
            }
        }

        public List<string> GetFileList(string prefix) {
            List<string> keys = new List<string>();
            try {
                XmlDocument doc = new XmlDocument();
                using (WebClient wc = NewClient()) {
                    // The prefix is fully escaped too; every element named Key in the reply is
                    // taken, in document order.
                    doc.LoadXml(wc.DownloadString(serverUrl + "?prefix=" + Uri.EscapeDataString(prefix)));
                }
                foreach (XmlNode node in doc.GetElementsByTagName("Key")) {
                    keys.Add(node.InnerText);
                }
            }
            catch (Exception ex) {
                logger.Error("GetFileList " + prefix, ex);
                // On any failure the answer is an empty list.
                keys.Clear();
            }
            return keys;
        }

        public bool DownloadFile(string key, string targetFile) {
            try {
                using (WebClient wc = NewClient()) {
                    // The bytes arrive before the file is opened, so a failed download writes no
                    // file.
                    File.WriteAllBytes(targetFile, wc.DownloadData(KeyUrl(key)));
                }
                return true;
            }
            catch (Exception ex) {
                logger.Error("DownloadFile " + key, ex);
                return false;
            }
        }

        public bool DownloadFiles(string prefix, string targetDir) {
            bool ok = true;
            foreach (string key in GetFileList(prefix)) {
                // ok is on the right of &&, so every key is still tried after a failure; each
                // lands under its name minus the prefix.
                ok = DownloadFile(key, Path.Combine(targetDir, key.Substring(prefix.Length))) && ok;
            }
            return ok;
        }

        public bool UploadFile(string key, string fileToUpload) {
            try {
                using (WebClient wc = NewClient()) {
                    // A missing local file throws on reading and ends as false before any request
                    // is sent.
                    wc.UploadData(KeyUrl(key), "PUT", File.ReadAllBytes(fileToUpload));
                }
                return true;
            }
            catch (Exception ex) {
                logger.Error("UploadFile " + key, ex);
                return false;
            }
        }

        public bool IsKeyExist(string key) {
            try {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(KeyUrl(key));
                request.Method = "HEAD";
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse()) {
                    // GetResponse throws for error statuses; of the successes only 200 counts as
                    // present.
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse && ((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.NotFound) {
                // 404 is an ordinary answer here and is not logged.
                return false;
            }
            catch (Exception ex) {
                logger.Error("IsKeyExist " + key, ex);
                return false;
            }
        }

        private static readonly ILog logger = LogManager.GetLogger(typeof(OssFactory));
    }
}
