#!/usr/bin/env python3
"""Stand-in for the update server, which cannot be had here.

Usage: update_server.py PORT NEWEST OLDEST DOWNLOAD_URL
Serves on 127.0.0.1. Every GET is answered with three lines: the newest version, the oldest
version still served and the download page.
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

port, newest, oldest, download_url = sys.argv[1:5]


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        body = f"{newest}\n{oldest}\n{download_url}\n".encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(port)), Handler).serve_forever()
