#!/usr/bin/env python3
"""Stand-in for the vendors' REST APIs, which can't be had here (not the real services).

Usage: python3 standin_server.py PORT [DATAFILE]
Listens on 127.0.0.1:PORT. It keeps in memory what it is sent and answers from it.
  /reviewtrackers/...  the ReviewTrackers API: auth, campaigns
  /public-api/...      the PelleRa API: every call a POST of JSON; all but user_login/ carry
                       "Authorization: Token <token>". Refusals answer success false and a message.
The accounts and the PelleRa attribute catalogue come from DATAFILE (default: standin_data.json
beside this file).
"""
import base64
import itertools
import json
import os
import sys
import threading
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

DATA = {}
TOKENS = {}          # ReviewTrackers: token -> user name
CAMPAIGNS = {}
IDS = itertools.count(1001)
LOCK = threading.Lock()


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


# ---------------------------------------------------------------- PelleRa
P_TOKENS = {}        # token -> user name
USERS = {}           # user_id -> {"kind": "worker"|"admin", "profile": {attrib_id: value}, ...}
ENTERPRISES = {}     # enterprise_id -> enterprise fields
BRANCHES = {}        # ext_branch_id -> branch id
DUPLICATE_NAME = "A user with this User Name already exists"


def refuse(message, **extra):
    return dict(success=False, message=message, **extra)


def attribute(attrib_id):
    for a in DATA["pellera_attributes"]:
        if a["attrib_id"] == attrib_id:
            return a
    raise Refused(200, "Unknown attribute: %s" % attrib_id)


def attribute_id(name):
    return next(a["attrib_id"] for a in DATA["pellera_attributes"] if a["name"] == name)


def profile_value(entry):
    """The value slot of a profile_info entry, as its attribute's type says."""
    kind = attribute(entry["attrib_id"])["type"]
    if kind == "single_list":
        return entry.get("value_single_list")
    if kind == "multi_list":
        return [c["choice_id"] for c in entry.get("value_multi_list") or []]
    slot = {"image": "value_image", "flag": "value_flag", "count": "value_count", "decimal": "value_decimal",
            "location": "value_location", "place": "value_place"}.get(kind, "value_text")
    return entry.get(slot)


def user_named(name):
    for user_id, user in USERS.items():
        if user.get("username") == name:
            return user_id
    return None


def apply_profile(user, profile_info, realm):
    """Stores the profile entries on the user; a duplicate user name refuses the whole change."""
    changes = {}
    for entry in profile_info or []:
        a = attribute(entry["attrib_id"])
        if a["realm"] != realm:
            raise Refused(200, "Attribute %s is not in realm %d" % (a["name"], realm))
        changes[a["attrib_id"]] = None if entry.get("delete_flag") else profile_value(entry)
    name = changes.get(attribute_id("username"))
    if name and user_named(name) not in (None, user.get("user_id")):
        raise Refused(200, DUPLICATE_NAME)
    for attrib_id, value in changes.items():
        if value is None:
            user["profile"].pop(attrib_id, None)
        else:
            user["profile"][attrib_id] = value
    user["username"] = user["profile"].get(attribute_id("username"), user.get("username"))
    user["password"] = user["profile"].get(attribute_id("password"), user.get("password"))


def branch(body, default):
    if body.get("branch_id"):
        return body["branch_id"]
    if body.get("ext_branch_id"):
        return BRANCHES.setdefault(body["ext_branch_id"], 100 + len(BRANCHES))
    return default


def p_login(body, user):
    account = DATA.get("pellera_users", {}).get(body.get("username"))
    stored = USERS.get(user_named(body.get("username")))
    if account is None and stored is not None:
        account = {"password": stored.get("password"), "branch_id": stored.get("branch_id"), "branch_name": ""}
    if not body.get("username") or account is None or account["password"] != body.get("password"):
        return refuse("Invalid username or password")
    token = uuid.uuid4().hex
    P_TOKENS[token] = body["username"]
    return {"success": True, "token": token,
            "branch_info": {"id": account.get("branch_id") or 0, "name": account.get("branch_name", ""),
                            "ext_branch_id": account.get("ext_branch_id", "")}}


def p_list_attributes(body, user):
    realms = body.get("realm_list") or []
    return {"success": True, "attrib_list": [a for a in DATA["pellera_attributes"] if a["realm"] in realms]}


def p_add_worker(body, user):
    if not body.get("profile_info"):
        return refuse("profile_info is required")
    worker = {"kind": "worker", "user_id": next(IDS), "provider_id": next(IDS), "profile": {},
              "branch_id": branch(body, USERS_BRANCH(user)), "enterprise_id": body.get("enterprise_id")}
    try:
        apply_profile(worker, body["profile_info"], 1)
    except Refused as refused:
        return refuse(str(refused), error_info=[str(refused)])
    USERS[worker["user_id"]] = worker
    return {"success": True, "user_id": worker["user_id"], "provider_id": worker["provider_id"]}


def p_update_profile(body, user):
    target = USERS.get(body.get("user_id"))
    if target is None:
        return refuse("Unknown user_id: %s" % body.get("user_id"))
    try:
        apply_profile(target, body.get("profile_info"), 1 if target["kind"] == "worker" else 3)
    except Refused as refused:
        return refuse(str(refused), error_info=[str(refused)])
    return {"success": True}


def matches(worker, condition):
    value = worker["profile"].get(condition["attrib_id"])
    if condition.get("value_text") is not None:
        return value == condition["value_text"]
    if condition.get("value_list"):
        chosen = value if isinstance(value, list) else [value]
        return any(v in chosen for v in condition["value_list"])
    for slot in ("value_flag", "value_count", "value_decimal"):
        if condition.get(slot) is not None:
            return value == condition[slot]
    return value is not None


def worker_entry(worker):
    profile = []
    for attrib_id, value in sorted(worker["profile"].items()):
        a = attribute(attrib_id)
        chosen = value if isinstance(value, list) else [value] if a["type"] == "single_list" else None
        profile.append({"attrib_id": attrib_id, "name": a["name"], "display_name": a["display_name"], "type": a["type"],
                        "data": None if chosen is not None else value,
                        "choice_list": None if chosen is None else [{"choice_id": c, "name": str(c), "selected": True} for c in chosen]})
    return {"user_id": worker["user_id"], "provider_id": worker["provider_id"], "status": 0, "user_type": 4,
            "branch_info": {"id": worker.get("branch_id") or 0, "name": ""}, "profile_info": profile}


def p_list_workers(body, user):
    workers = [w for w in USERS.values() if w["kind"] == "worker"]
    if body.get("provider_id_list"):
        workers = [w for w in workers if w["provider_id"] in body["provider_id_list"]]
    workers = [w for w in workers if all(matches(w, c) for c in body.get("attrib_filters") or [])]
    size = body.get("page_size") or 100
    start = ((body.get("page_number") or 1) - 1) * size
    page = workers[start:start + size]
    return {"success": True, "total_count": len(workers), "provider_total": len(page),
            "provider_list": [worker_entry(w) for w in page]}


ENTERPRISE_FIELDS = ("name", "ext_customer_id", "contact_email", "support_email", "support_phone", "time_zone", "ext_branch_id")


def p_add_enterprise(body, user):
    if not body.get("name"):
        return refuse("name is required")
    enterprise_id = next(IDS)
    ENTERPRISES[enterprise_id] = {key: body.get(key) for key in ENTERPRISE_FIELDS}
    return {"success": True, "enterprise_id": enterprise_id}


def p_update_enterprise(body, user):
    enterprise = ENTERPRISES.get(body.get("enterprise_id"))
    if enterprise is None:
        return refuse("Unknown enterprise_id: %s" % body.get("enterprise_id"))
    enterprise.update({key: body[key] for key in ENTERPRISE_FIELDS if body.get(key) is not None})
    return {"success": True, "enterprise_id": body["enterprise_id"]}


ADMIN_FIELDS = ("first_name", "last_name", "email_address", "phone_number", "role_name", "public_api",
                "enterprise_id", "ext_customer_id", "admin_of_marketplace_branches_ids")


def p_add_update_admin_user(body, user):
    if body.get("username") and user_named(body["username"]) not in (None, body.get("cur_user_id")):
        return refuse(DUPLICATE_NAME)
    if body.get("cur_user_id") is None:
        if body.get("admin_type") not in (2, 3, 6):
            return refuse("admin_type must be 2, 3 or 6")
        admin = {"kind": "admin", "user_id": next(IDS), "requester_id": next(IDS), "profile": {},
                 "admin_type": body["admin_type"], "branch_id": branch(body, USERS_BRANCH(user))}
        USERS[admin["user_id"]] = admin
    else:
        admin = USERS.get(body["cur_user_id"])
        if admin is None or admin["kind"] != "admin":
            return refuse("Unknown cur_user_id: %s" % body["cur_user_id"])
    admin.update({key: body[key] for key in ADMIN_FIELDS + ("username", "password") if body.get(key) is not None})
    return {"success": True, "user_id": admin["user_id"], "requester_id": admin["requester_id"]}


def p_get_admin_user_info(body, user):
    admin = USERS.get(body.get("cur_user_id"))
    if admin is None or admin["kind"] != "admin":
        return refuse("Unknown cur_user_id: %s" % body.get("cur_user_id"))
    return {"success": True, "user_info": {
        "username": admin.get("username"), "email": admin.get("email_address"), "phone": admin.get("phone_number"),
        "first_name": admin.get("first_name"), "last_name": admin.get("last_name"), "role": admin.get("role_name"),
        "public_api": bool(admin.get("public_api")),
        "branch_access": [str(b) for b in admin.get("admin_of_marketplace_branches_ids") or []]}}


def USERS_BRANCH(user):
    return DATA.get("pellera_users", {}).get(user, {}).get("branch_id")


PELLERA = {
    "user_login": p_login,
    "list_attributes": p_list_attributes,
    "add_worker": p_add_worker,
    "update_profile": p_update_profile,
    "list_workers": p_list_workers,
    "add_enterprise": p_add_enterprise,
    "update_enterprise": p_update_enterprise,
    "add_update_admin_user": p_add_update_admin_user,
    "get_admin_user_info": p_get_admin_user_info,
}


def pellera(path, body, headers):
    name = path[len("/public-api/"):].strip("/")
    route = PELLERA.get(name)
    if route is None:
        raise Refused(404, "No such endpoint: " + path)
    user = None
    if name != "user_login":
        value = headers.get("Authorization", "")
        user = P_TOKENS.get(value[6:]) if value.startswith("Token ") else None
        if user is None:
            return 200, refuse("Invalid token")
    with LOCK:
        return 200, route(body, user)


ROUTES = {
    "/reviewtrackers/auth": rt_auth,
    "/reviewtrackers/campaigns": rt_campaigns,
}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        try:
            body = json.loads(self.rfile.read(length) or b"{}")
            if self.path.startswith("/public-api/"):
                status, answer = pellera(self.path, body, self.headers)
            else:
                route = ROUTES.get(self.path.rstrip("/"))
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
