#!/usr/bin/env python3
"""Stand-in for the web sites zzEPG talks to (epg-updates.example, epgsite.example,
tvguide.example, epgservice.example, epg-support.example, tvguide-support.example).

Start:  python3 stubs/site/site.py --port 8099 --data DIR
then run the program with  http_proxy=http://127.0.0.1:8099  (Mono's WebClient and
XmlReader send the whole URL as the request path; plain paths work too).

DIR holds what the site is given and keeps what is posted:
  listings/tvradiochannels_*.xml, tvfilms_*.xml, tvradioguide_*.xml  (given: f_update.php zips them)
  version.txt   (given: first line the newest version a.b.c.d, the next lines its change log)
  bugs/         (bug.php keeps each report here)
  users.json    (register_user.php: nickname -> password hash, e-mail, user hash)
  favourites.json (kedvencek.php keeps the posted favourites; kedvencek_rss.php and
                   kedvencekzip.php serve them back)
"""
import argparse
import datetime
import html
import io
import json
import os
import re
import secrets
import threading
import zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

BOM = "\ufeff".encode("utf-8")
LOCK = threading.Lock()
DATA = "."


def data_path(*parts):
    return os.path.join(DATA, *parts)


def load_json(name, default):
    try:
        with open(data_path(name), encoding="utf-8") as f:
            return json.load(f)
    except FileNotFoundError:
        return default


def save_json(name, value):
    tmp = data_path(name + ".tmp")
    with open(tmp, "w", encoding="utf-8") as f:
        json.dump(value, f, ensure_ascii=False, indent=1)
    os.replace(tmp, data_path(name))


def parse_time(text):
    """A start time as the program sends it (hu-HU 'yyyy. MM. dd. H:mm:ss') or ISO."""
    m = re.match(r"\s*(\d{4})\D+(\d{1,2})\D+(\d{1,2})\D*?(?:(\d{1,2}):(\d{2})(?::(\d{2}))?)?\s*$", text or "")
    if not m:
        return None
    y, mo, d, h, mi, s = (int(g) if g else 0 for g in m.groups())
    try:
        return datetime.datetime(y, mo, d, h, mi, s)
    except ValueError:
        return None


def sql_time(t):
    return t.strftime("%Y-%m-%d %H:%M:%S")


# ---- the pages ----

def f_update(query, form):
    """The week's listings: the tvradiochannels_, tvfilms_, tvradioguide_ files of DIR/listings,
    zipped (stored unencrypted: the program's reader sets a password but reads plain entries)."""
    folder = data_path("listings")
    if not os.path.isdir(folder):
        return 404, "text/plain", b"no listings"
    buf = io.BytesIO()
    with zipfile.ZipFile(buf, "w", zipfile.ZIP_DEFLATED) as z:
        for name in sorted(os.listdir(folder)):
            if name.endswith(".xml") and name.startswith(("tvradiochannels_", "tvfilms_", "tvradioguide_")):
                z.write(os.path.join(folder, name), name)
    return 200, "application/zip", buf.getvalue()


def update(query, form):
    """The newest version and its change log: <p>\\nVERSION\\n</p>\\n<p>\\nLOG\\n</p>."""
    try:
        with open(data_path("version.txt"), encoding="utf-8") as f:
            lines = f.read().replace("\r\n", "\n").split("\n")
    except FileNotFoundError:
        return 200, "text/html; charset=utf-8", b""
    version = lines[0].strip()
    if not version:
        return 200, "text/html; charset=utf-8", b""
    log = "\n".join(lines[1:]).strip("\n")
    body = "<p>\n" + version + "\n</p>\n"
    if log:
        body += "<p>\n" + log + "\n</p>\n"
    return 200, "text/html; charset=utf-8", body.encode("utf-8")


def bug(query, form):
    """Keeps the report in DIR/bugs/; answers "\\ufeffok" once it is kept."""
    if not form.get("SESSIONID") or not form.get("ERROR"):
        return 200, "text/plain; charset=utf-8", BOM + b"hiba"
    with LOCK:
        os.makedirs(data_path("bugs"), exist_ok=True)
        stamp = datetime.datetime.now().strftime("%Y%m%d-%H%M%S")
        n = len(os.listdir(data_path("bugs"))) + 1
        path = data_path("bugs", "%s-%04d.txt" % (stamp, n))
        with open(path, "w", encoding="utf-8") as f:
            for key in ("SESSIONID", "PROGRAM", "ERROR", "TEXT", "MESSAGE"):
                f.write("%s: %s\n" % (key, form.get(key, "")))
    return 200, "text/plain; charset=utf-8", BOM + b"ok"


def register_user(query, form):
    """A new nickname is kept with its password hash; a known one must come with the same hash.
    Answers the user's hash (kept with the nickname), or -1."""
    nev, jelszo, email = form.get("nev", "").strip(), form.get("jelszo", ""), form.get("email", "")
    if len(nev) < 3 or not jelszo:
        return 200, "text/plain; charset=utf-8", b"-1"
    with LOCK:
        users = load_json("users.json", {})
        user = users.get(nev.lower())
        if user is None:
            user = users[nev.lower()] = {"nev": nev, "jelszo": jelszo, "email": email,
                                         "userHash": secrets.token_hex(16)}
        elif user["jelszo"] != jelszo:
            return 200, "text/plain; charset=utf-8", b"-1"
        elif email:
            user["email"] = email
        save_json("users.json", users)
    return 200, "text/plain; charset=utf-8", user["userHash"].encode("utf-8")


def kedvencek(query, form):
    """Keeps a posted favourite. A registered nickname must come with its user hash."""
    start = parse_time(form.get("kezdes"))
    if not form.get("musor") or not form.get("csatorna") or start is None:
        return 400, "text/plain; charset=utf-8", b"-1"
    nev = form.get("nev", "").strip() or "Valaki"
    with LOCK:
        user = load_json("users.json", {}).get(nev.lower())
        if user is not None and form.get("userHash", "") != user["userHash"]:
            return 403, "text/plain; charset=utf-8", b"-1"
        favs = load_json("favourites.json", [])
        favs.append({"nev": nev, "musor": form["musor"], "pont": form.get("pont", "0"),
                     "csatorna": form["csatorna"], "kezdes": sql_time(start),
                     "zzid": form.get("zzid", ""), "idForTHLink": form.get("idForTHLink", ""),
                     "bekuldve": sql_time(datetime.datetime.now())})
        save_json("favourites.json", favs)
    return 200, "text/plain; charset=utf-8", b"ok"


def kept_favourites(day=None, limit=None):
    favs = load_json("favourites.json", [])
    today = datetime.date.today()
    out = [f for f in favs
           if (f["kezdes"][:10] == day.isoformat() if day else f["kezdes"][:10] >= today.isoformat())]
    out.sort(key=lambda f: (f["kezdes"], f["csatorna"]))
    return out[:limit] if limit else out


def kedvencek_rss(query, form):
    """The kept favourites from today on, as RSS items of nev, musor, pont, csatorna, kezdes."""
    e = lambda v: html.escape(str(v), quote=False)
    items = "".join(
        "<item><title>%s</title><nev>%s</nev><musor>%s</musor><pont>%s</pont><csatorna>%s</csatorna>"
        "<kezdes>%s</kezdes></item>\n" % (e(f["musor"]), e(f["nev"]), e(f["musor"]), e(f["pont"]),
                                           e(f["csatorna"]), e(f["kezdes"]))
        for f in kept_favourites())
    body = ('<?xml version="1.0" encoding="utf-8"?>\n<rss version="2.0"><channel>'
            "<title>zzEPG kedvencek</title>\n" + items + "</channel></rss>\n")
    return 200, "application/rss+xml; charset=utf-8", body.encode("utf-8")


def kedvencekzip(query, form):
    """The favourites of the day in ?kezdes= (yyyy. MM. dd.), at most ?k= of them, as an HTML
    table (a header row, then #, műsor, link id, név, beküldve, pont, csatorna, kezdés) in a zip;
    the answer starts with a BOM, which the program's reader strips, and the zip ends with a
    3-byte comment."""
    day = parse_time(query.get("kezdes", ""))
    if day is None:
        return 400, "text/plain; charset=utf-8", b"-1"
    try:
        limit = int(query.get("k", "0")) or None
    except ValueError:
        limit = None
    e = lambda v: html.escape(str(v), quote=False)
    rows = ["<tr><td>#</td><td>Műsor</td><td>Link</td><td>Név</td><td>Beküldve</td><td>Pont</td>"
            "<td>Csatorna</td><td>Kezdés</td></tr>\n"]
    for i, f in enumerate(kept_favourites(day.date(), limit), 1):
        rows.append("<tr>" + "".join("<td>%s</td>" % e(v) for v in (
            i, f["musor"], f["idForTHLink"], f["nev"], f["bekuldve"], f["pont"], f["csatorna"],
            f["kezdes"])) + "</tr>\n")
    buf = io.BytesIO()
    with zipfile.ZipFile(buf, "w", zipfile.ZIP_DEFLATED) as z:
        z.comment = b"zz\n"
        z.writestr("kedvencek.html", BOM + "".join(rows).encode("utf-8"))
    return 200, "application/zip", BOM + buf.getvalue()


def page(title, text):
    def handler(query, form):
        rows = ""
        if title == "Toplista":
            counts = {}
            for f in kept_favourites():
                key = (f["musor"], f["csatorna"], f["kezdes"])
                counts[key] = counts.get(key, 0) + 1
            top = sorted(counts.items(), key=lambda kv: -kv[1])[:20]
            rows = "<ol>" + "".join("<li>%s (%s, %s): %d</li>" % (html.escape(m), html.escape(c), k, n)
                                    for (m, c, k), n in top) + "</ol>"
        body = ("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>%s</title></head>"
                "<body><h1>%s</h1><p>%s</p>%s</body></html>" % (title, title, text, rows))
        return 200, "text/html; charset=utf-8", body.encode("utf-8")
    return handler


ROUTES = {
    "f_update.php": f_update,
    "update.php": update,
    "bug.php": bug,
    "register_user.php": register_user,
    "kedvencek.php": kedvencek,
    "kedvencek_rss.php": kedvencek_rss,
    "kedvencekzip.php": kedvencekzip,
    "form.php": page("Műsorajánlás", "Ajánlj műsort a többieknek a zzEPG-ből!"),
    "topstat.php": page("Toplista", "A legtöbbet ajánlott műsorok."),
    "f_support.php": page("Támogatás", "Köszönjük, hogy a zzEPG-t használod."),
}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.0"

    def answer(self, form):
        url = urlsplit(self.path)
        name = url.path.rstrip("/").rsplit("/", 1)[-1]
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        route = ROUTES.get(name)
        if route is None:
            status, ctype, body = 404, "text/plain", b"not found"
        else:
            status, ctype, body = route(query, form)
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(body)

    def do_GET(self):
        self.answer({})

    do_HEAD = do_GET

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(length).decode("utf-8", "replace")
        self.answer({k: v[0] for k, v in parse_qs(raw, keep_blank_values=True).items()})


def main():
    global DATA
    ap = argparse.ArgumentParser(description="zzEPG web-site stand-in")
    ap.add_argument("--port", type=int, required=True)
    ap.add_argument("--data", required=True, help="data folder (listings/, version.txt; keeps what is posted)")
    args = ap.parse_args()
    DATA = os.path.abspath(args.data)
    os.makedirs(DATA, exist_ok=True)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("zzEPG site stand-in on http://127.0.0.1:%d, data %s" % (server.server_port, DATA), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
