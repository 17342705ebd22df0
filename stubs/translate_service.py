#!/usr/bin/env python3
"""Stand-in for the online translation service that the Text Translator plugin calls.

It answers GET /translate_a/t on 127.0.0.1 by handing the text to Debian's apertium
(packages apertium and apertium-eng-spa), in the answer shape that the plugin parses.
Start it with: python3 stubs/translate_service.py 8089
and point the plugin at it with TEXT_TRANSLATOR_URL=http://127.0.0.1:8089
"""
import json
import re
import subprocess
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

# The plugin's language codes and apertium's names for the same languages.
APERTIUM_NAMES = {"en": "eng", "es": "spa"}
PLUGIN_CODES = {name: code for code, name in APERTIUM_NAMES.items()}


def installed_pairs():
    listed = subprocess.run(["apertium", "-l"], capture_output=True, text=True, check=True).stdout
    return listed.split()


def find_pair(sl, tl):
    """The apertium pair for the two codes, or None; sl "auto" takes the installed pair that ends in the target."""
    target = APERTIUM_NAMES.get(tl)
    if target is None:
        return None
    pairs = installed_pairs()
    if sl == "auto":
        return next((p for p in pairs if p.endswith("-" + target)), None)
    pair = "%s-%s" % (APERTIUM_NAMES.get(sl), target)
    return pair if pair in pairs else None


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        if url.path != "/translate_a/t":
            return self.answer(404, "no such path")
        text, sl, tl = query.get("text", ""), query.get("sl", "auto"), query.get("tl", "")
        pair = find_pair(sl, tl)
        if pair is None:
            return self.answer(400, "apertium has no pair from %s to %s" % (sl, tl))
        # Like the online service, it answers one segment per sentence; each segment's translation
        # keeps the spaces that follow its sentence.
        segments = []
        for sentence in re.findall(r".+?(?:[.!?]\s+|$)", text, re.S) or [text]:
            done = subprocess.run(["apertium", "-u", pair], input=sentence, capture_output=True, text=True)
            if done.returncode != 0:
                return self.answer(500, done.stderr)
            translated = done.stdout.strip() + sentence[len(sentence.rstrip()):]
            segments.append('[%s,%s,"",""]' % (json.dumps(translated, ensure_ascii=False),
                                               json.dumps(sentence, ensure_ascii=False)))
        source = PLUGIN_CODES[pair.split("-")[0]]
        self.answer(200, '[[%s],,"%s"]' % (",".join(segments), source))

    def answer(self, status, body):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8089
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
