#!/usr/bin/python3
# -*- coding: utf-8 -*-
"""Stand-in for the WelleRex log server (real: POST http://203.0.113.10:5000/api/log, HOSTS.md 5.2,
sent by WebLogManager). Appends every body it receives, one line each with the time, to --out.
The body is "<AgentID>[_<TerminalNo>]{<log text>}" (not JSON although sent as application/json).
Binds 127.0.0.1 only."""
import argparse, threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

class Handler(BaseHTTPRequestHandler):
    def log_message(self, fmt, *args):
        pass

    def answer(self, status, text):
        raw = text.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(raw)))
        self.end_headers()
        self.wfile.write(raw)

    def do_GET(self):
        self.answer(405, 'POST only')

    def do_POST(self):
        if self.path.split('?')[0] != '/api/log':
            return self.answer(404, 'not found')
        n = int(self.headers.get('Content-Length') or 0)
        body = self.rfile.read(n).decode('utf-8', 'replace') if n > 0 else ''
        if not body.strip():
            return self.answer(400, 'empty')
        line = '%s %s\n' % (datetime.now().strftime('%Y-%m-%d %H:%M:%S.%f')[:-3], body.replace('\r', '\\r').replace('\n', '\\n'))
        with self.server.lock:
            with open(self.server.out, 'a', encoding='utf-8') as f:
                f.write(line)
        self.answer(200, 'OK')

def main():
    ap = argparse.ArgumentParser()
    ap.add_argument('--host', default='127.0.0.1')
    ap.add_argument('--port', type=int, default=5000)
    ap.add_argument('--out', required=True)
    a = ap.parse_args()
    if a.host not in ('127.0.0.1', 'localhost'):
        raise SystemExit('binds 127.0.0.1 only')
    srv = ThreadingHTTPServer((a.host, a.port), Handler)
    srv.daemon_threads = True
    srv.out, srv.lock = a.out, threading.Lock()
    print('log server stand-in on http://%s:%d/api/log -> %s' % (a.host, a.port, a.out), flush=True)
    srv.serve_forever()

if __name__ == '__main__':
    main()
