#!/usr/bin/env python3
"""Stand-in for the outside SMS and WhatsApp services: one HTTP server on loopback that takes
every request the program's senders post and records it, one JSON line each (the path, which
sender, the number, the message and any other field), in the file named on the command line.
Usage: gateway.py PORT RECORD_FILE"""
import json
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Gateway(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')
        record = {k: v[0] for k, v in urllib.parse.parse_qs(body, keep_blank_values=True).items()}
        record['path'] = self.path
        with open(sys.argv[2], 'a', encoding='utf-8') as f:
            f.write(json.dumps(record) + '\n')
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain')
        self.end_headers()
        self.wfile.write(b'OK')


ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Gateway).serve_forever()
