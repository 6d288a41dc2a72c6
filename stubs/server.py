# Stand-in for the maker's server that src/b4p.cs talks to (not rebuilt): on 127.0.0.1, HTTP on port 80 answers
# /cgi-bin/anymessages.exw and /cgi-bin/errorlog.exw, and FTP on port 21 (pyftpdlib) reads and stores files, for the
# two logins that the code uses, all in one folder.
# Usage: /usr/bin/python3 stubs/server.py FOLDER
#   FOLDER/announcement.txt  the announcement (without it, the answer is "none")
#   FOLDER/errorlog.txt      one line a report: program, version and desc, tab-separated
import os
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

FOLDER = os.path.abspath(sys.argv[1])
LOGINS = [("<message-ftp-user>", "<message-ftp-password>"), ("<update-ftp-user>", "<update-ftp-password>")]


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == "/cgi-bin/anymessages.exw":
            try:
                with open(os.path.join(FOLDER, "announcement.txt"), encoding="utf-8") as f:
                    text = f.read().rstrip("\r\n")
            except FileNotFoundError:
                text = "none"
        elif url.path == "/cgi-bin/errorlog.exw":
            query = parse_qs(url.query)
            fields = [query.get(name, [""])[0] for name in ("program", "version", "desc")]
            try:
                with open(os.path.join(FOLDER, "errorlog.txt"), "a", encoding="utf-8") as f:
                    f.write("\t".join(fields) + "\n")
            except OSError:
                self.send_error(500, "the error log can't be written")
                return
            text = "ok"
        else:
            self.send_error(404)
            return
        body = text.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def main():
    http = ThreadingHTTPServer(("127.0.0.1", 80), Handler)
    threading.Thread(target=http.serve_forever, daemon=True).start()
    authorizer = DummyAuthorizer()
    for user, password in LOGINS:
        authorizer.add_user(user, password, FOLDER, perm="elradfmw")
    FTPHandler.authorizer = authorizer
    FTPServer(("127.0.0.1", 21), FTPHandler).serve_forever()


if __name__ == "__main__":
    main()
