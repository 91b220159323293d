#!/usr/bin/env python3
"""Stand-in for the update server's object-store bucket (the real one can't be had here).

Keeps the bucket in one folder, a key a file. Clients reach it as their HTTP proxy
(http_proxy=http://127.0.0.1:PORT), so request lines come in absolute form; the key is the
URL's path, percent-decoded, its leading slashes dropped. GET, HEAD and PUT of a key;
GET /?prefix=P answers a ListBucketResult of the keys under P; a missing key is 404.

Usage: oss_server.py PORT FOLDER
"""
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlsplit
from xml.sax.saxutils import escape


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def target(self):
        url = urlsplit(self.path)
        return unquote(url.path).lstrip("/"), parse_qs(url.query)

    def answer(self, code, body=b"", content_type="application/octet-stream", head=False):
        self.send_response(code)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if not head:
            self.wfile.write(body)

    def do_GET(self, head=False):
        key, query = self.target()
        if key == "":
            prefix = query.get("prefix", [""])[0]
            keys = []
            for folder, _, files in os.walk(self.server.folder):
                for name in files:
                    k = os.path.relpath(os.path.join(folder, name), self.server.folder).replace(os.sep, "/")
                    if k.startswith(prefix):
                        keys.append(k)
            body = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ListBucketResult><Prefix>%s</Prefix>%s</ListBucketResult>" % (
                escape(prefix), "".join("<Contents><Key>%s</Key></Contents>" % escape(k) for k in sorted(keys)))
            return self.answer(200, body.encode("utf-8"), "application/xml", head)
        path = os.path.join(self.server.folder, key)
        if not os.path.isfile(path):
            return self.answer(404, head=head)
        with open(path, "rb") as f:
            self.answer(200, f.read(), head=head)

    def do_HEAD(self):
        self.do_GET(head=True)

    def do_PUT(self):
        key, _ = self.target()
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        path = os.path.join(self.server.folder, key)
        os.makedirs(os.path.dirname(path), exist_ok=True)
        with open(path, "wb") as f:
            f.write(body)
        self.answer(200)


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    server.folder = os.path.abspath(sys.argv[2])
    os.makedirs(server.folder, exist_ok=True)
    server.serve_forever()
