# Stand-in for the UTS web service (utstest / utsuygulama.saglik.gov.tr): answers each POST
# with its path, utsToken header and body. Start: python3 stubs/uts.py PORT (0: any free port).
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers['Content-Length'] or 0)).decode()
        answer = f"{self.path} {self.headers['utsToken']} {body}".encode()
        self.send_response(200)
        self.end_headers()
        self.wfile.write(answer)

server = HTTPServer(('127.0.0.1', int(sys.argv[1])), Handler)
print(f'http://127.0.0.1:{server.server_port}', flush=True)
server.serve_forever()
