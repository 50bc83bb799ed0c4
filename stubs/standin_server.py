#!/usr/bin/env python3
"""Stand-in for the vendors' REST APIs, which can't be had here (not the real services).

Usage: python3 standin_server.py PORT [DATAFILE]
Listens on 127.0.0.1:PORT. It keeps in memory what it is sent and answers from it.
  /reviewtrackers/...  the ReviewTrackers API: auth, campaigns
The accounts it knows come from DATAFILE (default: standin_data.json beside this file).
"""
import base64
import itertools
import json
import os
import sys
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

DATA = {}
TOKENS = {}          # ReviewTrackers: token -> user name
CAMPAIGNS = {}
IDS = itertools.count(1001)


class Refused(Exception):
    def __init__(self, status, message):
        super().__init__(message)
        self.status = status


def basic_credentials(headers):
    value = headers.get("Authorization", "")
    if not value.startswith("Basic "):
        raise Refused(401, "Basic credentials required")
    user, _, secret = base64.b64decode(value[6:]).decode("latin-1").partition(":")
    return user, secret


def rt_auth(body, headers):
    user, password = basic_credentials(headers)
    account = DATA.get("reviewtrackers_accounts", {}).get(user)
    if account is None or account["password"] != password:
        raise Refused(401, "Invalid email or password")
    token = uuid.uuid4().hex
    TOKENS[token] = user
    return 201, {"token": token, "email": user, "account_id": account["account_id"],
                 "active": True, "resource": "auth_token", "status": "active"}


def rt_campaigns(body, headers):
    user, token = basic_credentials(headers)
    if TOKENS.get(token) != user:
        raise Refused(401, "Invalid token")
    missing = [f for f in ("account_id", "template_id", "location_id", "recipients") if not body.get(f)]
    if missing:
        raise Refused(422, "Missing required fields: " + ", ".join(missing))
    campaign = {key: body.get(key) for key in ("account_id", "template_id", "location_id", "recipients",
                                                "sender_email", "sender_name")}
    campaign.update(id=str(next(IDS)), status=body.get("status") or "draft", resource="campaign")
    CAMPAIGNS[campaign["id"]] = campaign
    return 201, campaign


ROUTES = {
    "/reviewtrackers/auth": rt_auth,
    "/reviewtrackers/campaigns": rt_campaigns,
}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        try:
            body = json.loads(self.rfile.read(length) or b"{}")
            route = ROUTES.get(self.path.rstrip("/")) or ROUTES.get(self.path)
            if route is None:
                raise Refused(404, "No such endpoint: " + self.path)
            status, answer = route(body, self.headers)
        except Refused as refused:
            status, answer = refused.status, {"success": False, "message": str(refused)}
        except (ValueError, KeyError, TypeError) as error:
            status, answer = 400, {"success": False, "message": "Bad request: %s" % error}
        data = json.dumps(answer).encode()
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, format, *args):
        pass


def main():
    port = int(sys.argv[1])
    data_file = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "standin_data.json")
    with open(data_file) as f:
        DATA.update(json.load(f))
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("stand-in listening on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
