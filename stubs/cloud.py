"""Stand-in for the vendor's cloud storage: not the vendor's server, only enough of it for the installer.

Answers GET /<version>/obreVio.zip with a zip built at start from the sample plugin in stubs/obreVio/
(an .addin manifest beside a folder of the plugin's files), and 404 for anything else.
Listens on 127.0.0.1 only; the first line it prints names its base URL.

    python3 stubs/cloud.py 8765        (port 0 takes a free port)
"""
import io
import os
import sys
import zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

SAMPLE = os.path.join(os.path.dirname(os.path.abspath(__file__)), "obreVio")
ARCHIVE = "obreVio.zip"


def build_archive():
    buffer = io.BytesIO()
    with zipfile.ZipFile(buffer, "w", zipfile.ZIP_DEFLATED) as archive:
        for folder, _, files in os.walk(SAMPLE):
            for name in sorted(files):
                path = os.path.join(folder, name)
                archive.write(path, os.path.relpath(path, SAMPLE).replace(os.sep, "/"))
    return buffer.getvalue()


class Storage(BaseHTTPRequestHandler):
    def do_GET(self):
        parts = self.path.strip("/").split("/")
        if len(parts) != 2 or parts[1] != ARCHIVE:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Type", "application/zip")
        self.send_header("Content-Length", str(len(self.server.archive)))
        self.end_headers()
        self.wfile.write(self.server.archive)


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Storage)
    server.archive = build_archive()
    print("serving on http://127.0.0.1:%d/" % server.server_port, flush=True)
    server.serve_forever()
