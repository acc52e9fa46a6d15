#!/usr/bin/env python3
"""Stands in for the program maker's three web servers (update check, licence activation, feedback),
which cannot be had here. Listens on 127.0.0.1 only; the program reaches it through the proxy setting
http_proxy=http://127.0.0.1:PORT, so requests arrive with the full address and are routed by path ending:

  .../check_updates.php?ver=V...  <Result type="success" is_latest="yes|no" latest="L" new_major="yes|no">
                                  <SInfo URLReferrer="" GoogleKeywords="" AdID="0"/></Result>, where L is the
                                  version the server was started with; without ver: <Result type="error" reason=...>
  .../activation.php              always refuses: HTTP 200 with the body "ERROR: serial refused"
  .../feedback.php                appends the fields it got (GET query and POST form) with the time as one
                                  JSON line to the feedback file, and answers "OK"

Usage: python3 server.py LATEST_VERSION [--port PORT] [--feedback FILE]
       (defaults: $WEBSERVER_PORT or 8642, $FEEDBACK_FILE or feedback.log)
"""
import argparse
import datetime
import json
import os
import re
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import quoteattr


def version(text):
    parts = [int(re.match(r"\d*", part).group() or "0") for part in re.split(r"[+-]", text)[0].split(".")]
    return (parts + [0, 0, 0, 0])[:4]


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_GET(self):
        self.answer()

    def do_POST(self):
        self.answer()

    def answer(self):
        url = urllib.parse.urlsplit(self.path)
        fields = urllib.parse.parse_qsl(url.query, keep_blank_values=True)
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8", "replace")
        if body:
            if "urlencoded" in (self.headers.get("Content-Type") or ""):
                fields += urllib.parse.parse_qsl(body, keep_blank_values=True)
            else:
                fields.append(("body", body))
        if url.path.endswith("/check_updates.php"):
            self.reply(self.check_updates(dict(fields)), "text/xml")
        elif url.path.endswith("/activation.php"):
            self.reply("ERROR: serial refused")
        elif url.path.endswith("/feedback.php"):
            record = {"time": datetime.datetime.now().isoformat(timespec="seconds"), "fields": dict(fields)}
            with open(self.server.feedback, "a", encoding="utf-8") as log:
                log.write(json.dumps(record, ensure_ascii=False) + "\n")
            self.reply("OK")
        else:
            self.reply("Not found", status=404)

    def check_updates(self, query):
        if not query.get("ver"):
            return '<?xml version="1.0"?><Result type="error" reason="The request names no version (ver)."/>'
        ver, latest = version(query["ver"]), version(self.server.latest)
        return ('<?xml version="1.0"?><Result type="success" is_latest=%s latest=%s new_major=%s>'
                '<SInfo URLReferrer="" GoogleKeywords="" AdID="0"/></Result>') % (
            quoteattr("yes" if ver >= latest else "no"), quoteattr(self.server.latest),
            quoteattr("yes" if ver[0] != latest[0] else "no"))

    def reply(self, text, content_type="text/plain", status=200):
        data = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    parser = argparse.ArgumentParser(description="Stand-in for the program maker's web servers.")
    parser.add_argument("latest", help="the version this server offers as the latest")
    parser.add_argument("--port", type=int, default=int(os.environ.get("WEBSERVER_PORT", "8642")))
    parser.add_argument("--feedback", default=os.environ.get("FEEDBACK_FILE", "feedback.log"))
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.latest, server.feedback = args.latest, args.feedback
    print("Listening on 127.0.0.1:%d, latest version %s, feedback to %s" % (args.port, args.latest, args.feedback), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
