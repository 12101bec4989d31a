#!/usr/bin/env python3
"""Stand-in for the Twitter API (REST v1, search, OAuth 1.0a) and the update server.

A small working replacement of the endpoints that Renlarel.TwitterLibrary calls, on the
data in seed.json. It also answers requests that arrive as an HTTP proxy: a request for
another host (the update server) is served from the file of that name in updates/.
Start: python3 stubs/twitter/server.py [--port 8790]
"""
import argparse, base64, hashlib, hmac, json, os, re, secrets, struct, threading, time, zlib
from collections import Counter
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, quote, unquote, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
CONSUMER_SECRET = "YOUR_CONSUMER_SECRET"
TOKEN_KEY = b"TVitcher Twitter stand-in"  # the stand-in's own key: the access tokens it issues derive from it
PAGE = 2  # friends and lists per cursor page
LOCK = threading.Lock()


def png(width=48, height=48):
    row = b"\0" + b"\xff\xff\xff" * width
    chunk = lambda kind, data: struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", width, height, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(row * height)) + chunk(b"IEND", b""))


class Data:
    def __init__(self, path):
        seed = json.load(open(path, encoding="utf-8"))
        self.login = seed["login"]
        self.users = seed["users"]
        self.friends = seed["friends"]
        start = 1796000000
        self.statuses = [dict(id=i, user=u, lang=l, text=t, time=start + (i - 100) * 600) for i, u, l, t in seed["statuses"]]
        self.dms = [dict(id=i, sender=s, to=r, text=t, time=start + (i - 200) * 600) for i, s, r, t in seed["direct_messages"]]
        self.lists = [dict(owner=o, slug=s, name=n, members=m) for o, s, n, m in seed["lists"]]
        self.subscriptions = seed["subscriptions"]
        self.request_tokens = {}  # token -> [secret, pin]
        self.hits = Counter()


def access_pair(name):
    """The access token and secret of a user: derived, so an issued pair stays valid across restarts, as Twitter's do."""
    token = "%s-%s" % (name, hmac.new(TOKEN_KEY, name.encode(), hashlib.sha1).hexdigest()[:20])
    return token, hmac.new(TOKEN_KEY, token.encode(), hashlib.sha1).hexdigest()[:32]


def stamp(t, search=False):
    d = datetime.fromtimestamp(t, timezone.utc)
    return d.strftime("%a, %d %b %Y %H:%M:%S +0000" if search else "%a %b %d %H:%M:%S +0000 %Y")


def enc(s):
    return quote(s, safe="-._~")


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.0"

    def log_message(self, *args):
        pass

    def do_GET(self):
        self.handle_request()

    def do_POST(self):
        self.handle_request()

    # ---- plumbing ----
    def reply(self, code, body, kind="application/json; charset=utf-8"):
        if not isinstance(body, bytes):
            body = (body if isinstance(body, str) else json.dumps(body, ensure_ascii=False)).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def handle_request(self):
        parts = urlsplit(self.path)
        host = parts.netloc or self.headers.get("Host", "")
        if parts.netloc and parts.hostname not in ("127.0.0.1", "localhost"):
            name = os.path.join(HERE, "updates", os.path.basename(parts.path))
            if os.path.isfile(name):
                return self.reply(200, open(name, "rb").read(), "text/xml")
            return self.reply(404, "not found", "text/plain")
        self.base = "http://" + host
        self.route_path = parts.path
        self.params = dict(parse_qsl(parts.query, keep_blank_values=True))
        length = int(self.headers.get("Content-Length") or 0)
        self.body = self.rfile.read(length).decode("utf-8") if length else ""
        if self.command == "POST":
            self.params.update(parse_qsl(self.body, keep_blank_values=True))
        try:
            with LOCK:
                code, body = self.dispatch(parts.query)
            kind = "application/json; charset=utf-8"
            if isinstance(body, tuple):
                body, kind = body
            self.reply(code, body, kind)
        except KeyError as e:
            self.reply(404, {"error": "not found: %s" % e})

    def check_signature(self, query):
        """Returns (ok, screen_name or None, oauth params) for the request's Authorization header."""
        header = self.headers.get("Authorization", "")
        if not header.startswith("OAuth "):
            return False, None, {}
        oauth = {k: v for k, v in (p.strip().split("=", 1) for p in header[6:].split(",") if "=" in p)}
        oauth = {unquote(k): unquote(v.strip('"')) for k, v in oauth.items()}
        signature = oauth.pop("oauth_signature", "")
        pairs = list(oauth.items()) + parse_qsl(query, keep_blank_values=True)
        if self.command == "POST":
            pairs += parse_qsl(self.body, keep_blank_values=True)
        normalized = "&".join(sorted(enc(k) + "=" + enc(v) for k, v in pairs))
        base = "&".join([self.command, enc(self.base + self.route_path), enc(normalized)])
        token = oauth.get("oauth_token")
        secret, user = "", None
        if token:
            name = token.rsplit("-", 1)[0]
            pair = access_pair(name)
            if name in DATA.users and pair[0] == token:
                secret, user = pair[1], name
            elif token in DATA.request_tokens:
                secret = DATA.request_tokens[token][0]
            else:
                return False, None, oauth
        key = enc(CONSUMER_SECRET) + "&" + enc(secret)
        expected = base64.b64encode(hmac.new(key.encode(), base.encode(), hashlib.sha1).digest()).decode()
        return hmac.compare_digest(expected, signature), user, oauth

    # ---- views of the data ----
    def user(self, name):
        if name not in DATA.users:
            raise KeyError(name)
        return {"screen_name": name, "name": name, "id": DATA.users.index(name) + 1,
                "profile_image_url": self.base + "/images/" + name + ".png"}

    def status(self, s):
        return {"id": s["id"], "text": s["text"], "created_at": stamp(s["time"]), "user": self.user(s["user"])}

    def page(self, items):
        """since_id, max_id, count/rpp/per_page and page, newest first."""
        p = self.params
        items = sorted(items, key=lambda s: -s["id"])
        if p.get("since_id"):
            items = [s for s in items if s["id"] > int(p["since_id"])]
        if p.get("max_id"):
            items = [s for s in items if s["id"] <= int(p["max_id"])]
        count = int(p.get("count") or p.get("rpp") or p.get("per_page") or 20)
        start = (int(p.get("page") or 1) - 1) * count
        return items[start:start + count]

    def cursor(self, items, key):
        start = int(self.params.get("cursor", "-1"))
        start = 0 if start < 0 else start
        chunk = items[start:start + PAGE]
        nxt = start + PAGE if start + PAGE < len(items) else 0
        return {key: chunk, "next_cursor": nxt, "previous_cursor": -start if start else 0}

    def list_view(self, l):
        return {"id": DATA.lists.index(l) + 1, "name": l["name"], "slug": l["slug"], "member_count": len(l["members"]),
                "full_name": "@%s/%s" % (l["owner"], l["slug"]), "uri": "/%s/%s" % (l["owner"], l["slug"]),
                "user": self.user(l["owner"])}

    # ---- endpoints ----
    def dispatch(self, query):
        path, p = self.route_path, self.params
        signed, me, oauth = self.check_signature(query)
        has_auth = "Authorization" in self.headers
        if has_auth and not signed:
            return 401, {"error": "Incorrect signature"}
        DATA.hits[me or self.client_address[0]] += 1

        if path.startswith("/images/"):
            return 200, (png(), "image/png")
        if path == "/oauth/request_token":
            if not signed:
                return 401, {"error": "Unsigned request"}
            token, secret = secrets.token_hex(8), secrets.token_hex(16)
            DATA.request_tokens[token] = [secret, "%07d" % secrets.randbelow(10 ** 7)]
            return 200, ("oauth_token=%s&oauth_token_secret=%s&oauth_callback_confirmed=true" % (token, secret), "text/plain")
        if path == "/oauth/authorize":
            token = p.get("oauth_token", "")
            if token not in DATA.request_tokens:
                return 404, ("<html><body>Unknown request token</body></html>", "text/html")
            name = p.get("screen_name", DATA.login)
            DATA.request_tokens[token].append(name)
            return 200, ("<html><body><p>Signed in as %s. Enter this PIN in the application:</p>"
                         "<p><code id=\"pin\">%s</code></p></body></html>" % (name, DATA.request_tokens[token][1]), "text/html")
        if path == "/oauth/access_token":
            request = DATA.request_tokens.get(oauth.get("oauth_token"))
            if not signed or not request or len(request) < 3 or oauth.get("oauth_verifier") != request[1]:
                return 401, ("Invalid PIN", "text/plain")
            del DATA.request_tokens[oauth["oauth_token"]]
            token, secret = access_pair(request[2])
            return 200, ("oauth_token=%s&oauth_token_secret=%s&screen_name=%s" % (token, secret, request[2]), "text/plain")

        if path == "/1/account/rate_limit_status.json":
            limit = 350 if me else 150
            reset = (int(time.time()) // 3600 + 1) * 3600
            return 200, {"remaining_hits": max(limit - DATA.hits[me or self.client_address[0]], 0), "hourly_limit": limit,
                         "reset_time_in_seconds": reset, "reset_time": stamp(reset)}
        m = re.match(r"^/1/users/show/([\w]+)\.json$", path)
        if m:
            return 200, self.user(m.group(1))
        if path == "/1/statuses/public_timeline.json":
            return 200, [self.status(s) for s in sorted(DATA.statuses, key=lambda s: -s["id"])[:20]]
        m = re.match(r"^/1/statuses/user_timeline/([\w]+)\.json$", path)
        if m:
            self.user(m.group(1))
            return 200, [self.status(s) for s in self.page([s for s in DATA.statuses if s["user"] == m.group(1)])]
        if path == "/search.json":
            q = p.get("q", "").lower()
            hits = [s for s in DATA.statuses if q in s["text"].lower() and (not p.get("lang") or s["lang"] == p["lang"])]
            return 200, {"query": p.get("q", ""), "results": [
                {"id": s["id"], "text": s["text"], "created_at": stamp(s["time"], True), "from_user": s["user"],
                 "iso_language_code": s["lang"], "profile_image_url": self.user(s["user"])["profile_image_url"]}
                for s in self.page(hits)]}
        if path == "/trends/current.json":
            words = Counter()
            for s in sorted(DATA.statuses, key=lambda s: -s["id"])[:50]:
                for w in set(re.findall(r"#?\w{4,}", s["text"])):
                    if not (p.get("exclude") == "hashtags" and w.startswith("#")):
                        words[w] += 1
            top = [w for w, n in words.most_common() if n > 1][:10]
            return 200, {"as_of": int(time.time()), "trends": {stamp(time.time()): [{"name": w, "query": w} for w in top]}}

        if not me:
            return 401, {"error": "Could not authenticate you."}
        if path == "/1/account/verify_credentials.json":
            return 200, self.user(me)
        if path == "/1/statuses/update.json" and self.command == "POST":
            s = dict(id=max(x["id"] for x in DATA.statuses) + 1, user=me, lang="en" if p["status"].isascii() else "ja",
                     text=p["status"], time=int(time.time()))
            DATA.statuses.append(s)
            return 200, self.status(s)
        if path == "/1/statuses/home_timeline.json":
            people = set(DATA.friends.get(me, [])) | {me}
            return 200, [self.status(s) for s in self.page([s for s in DATA.statuses if s["user"] in people])]
        if path == "/1/direct_messages.json":
            return 200, [{"id": d["id"], "text": d["text"], "created_at": stamp(d["time"]), "sender": self.user(d["sender"]),
                          "recipient": self.user(d["to"])} for d in self.page([d for d in DATA.dms if d["to"] == me])]
        if path == "/1/statuses/friends.json":
            return 200, self.cursor([self.user(u) for u in DATA.friends.get(p.get("id", me), [])], "users")
        m = re.match(r"^/1/([\w]+)/lists(/subscriptions)?\.json$", path)
        if m:
            owner = m.group(1)
            if m.group(2):
                mine = [l for l in DATA.lists if "@%s/%s" % (l["owner"], l["slug"]) in DATA.subscriptions.get(owner, [])]
            else:
                mine = [l for l in DATA.lists if l["owner"] == owner]
            return 200, self.cursor([self.list_view(l) for l in mine], "lists")
        m = re.match(r"^/1/([\w]+)/lists/([\w-]+)/statuses\.json$", path)
        if m:
            l = next(l for l in DATA.lists if l["owner"] == m.group(1) and l["slug"] == m.group(2))
            return 200, [self.status(s) for s in self.page([s for s in DATA.statuses if s["user"] in l["members"]])]
        return 404, {"error": "no such endpoint: " + path}


if __name__ == "__main__":
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=8790)
    parser.add_argument("--seed", default=os.path.join(HERE, "seed.json"))
    args = parser.parse_args()
    DATA = Data(args.seed)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("Twitter stand-in on http://127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()
