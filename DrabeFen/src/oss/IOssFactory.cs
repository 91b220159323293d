/*
 * Declares storage operations on string keys: reading and creating text content, listing keys by
 * prefix, downloading, uploading and checking whether a key exists.
 */
using System.Collections.Generic;

namespace DrabeFen.oss {
    interface IOssFactory
    {
        string ReadFile(string key);
        bool CreateFile(string key,string str);
        List<string> GetFileList(string prefix);
        bool DownloadFile(string key, string targetFile);
        bool DownloadFiles(string prefix, string targetDir);
        bool UploadFile(string key, string fileToUpload);
        bool IsKeyExist(string key);
    }
}
