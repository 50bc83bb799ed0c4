#!/usr/bin/env python3
"""Stand-in for the vendors' REST APIs, which can't be had here (not the real services).

Usage: python3 standin_server.py PORT [DATAFILE]
Listens on 127.0.0.1:PORT. It keeps in memory what it is sent and answers from it.
  /reviewtrackers/...  the ReviewTrackers API: auth, campaigns
  /public-api/...      the PelleRa API: every call a POST of JSON; all but user_login/ carry
                       "Authorization: Token <token>". Refusals answer success false and a message.
The accounts and the PelleRa attribute catalogue come from DATAFILE (default: standin_data.json
beside this file).

PelleRa work orders: every worker an order is offered to (its provider_list, a change of it, or its
pick list) is "notified" at that moment; on an order whose interest_flag is set, a notified worker
counts as "interested" from then on, until the worker is rejected or assigned. A shift request exists for each worker assigned to an order on each day from
the order's date_time to its end_date, planned at date_time's time of day for its duration.
"""
import base64
import datetime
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
    """The value of a profile_info or attrib_list entry: the value slot that is filled."""
    attribute(entry["attrib_id"])
    if entry.get("value_multi_list") is not None:
        return [c["choice_id"] for c in entry["value_multi_list"]]
    slots = ("value_single_list", "value_text", "value_image", "value_flag", "value_count", "value_decimal",
             "value_location", "value_place")
    return next((entry[slot] for slot in slots if entry.get(slot) is not None), None)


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


ORDERS = {}          # (job_id, job_instance) -> order
SHIFTS = {}          # request_id -> shift request
COMMITTED, CANCELLED, CHECKED_IN, COMPLETED = 2, 7, 1, 5
STATUS_NAMES = {COMMITTED: "Committed", CANCELLED: "Canceled", CHECKED_IN: "Active", COMPLETED: "Completed"}


def now():
    return datetime.datetime.utcnow().replace(microsecond=0)


def job_attributes(attrib_list):
    """Job-order attributes by name, from a list of attrib_id/value_* entries (a name that two realms
    share is sent under either one's id)."""
    return {attribute(entry["attrib_id"])["name"]: profile_value(entry) for entry in attrib_list or []}


def worker(provider_id):
    for w in USERS.values():
        if w["kind"] == "worker" and w["provider_id"] == provider_id:
            return w
    raise Refused(200, "Unknown provider_id: %s" % provider_id)


def worker_fields(w):
    value = lambda name: w["profile"].get(attribute_id(name))
    return {"user_id": w["user_id"], "provider_id": w["provider_id"], "ext_employee_id": value("ext_employee_id"),
            "first_name": value("first_name"), "last_name": value("last_name"),
            "full_name": " ".join(filter(None, [value("first_name"), value("last_name")]))}


def find_order(body):
    if body.get("job_id") is not None:
        order = ORDERS.get((body["job_id"], body.get("job_instance") or 1))
    else:
        order = next((o for o in ORDERS.values() if o["ext_order_id"] and o["ext_order_id"] == body.get("ext_order_id")), None)
    if order is None:
        raise Refused(200, "Unknown job order: %s" % (body.get("ext_order_id") or body.get("job_id")))
    return order


def order_ids(order):
    return {"success": True, "job_id": order["job_id"], "job_instance": order["job_instance"], "job_order_id": order["job_order_id"]}


def offer(order, provider_ids):
    for provider_id in provider_ids or []:
        worker(provider_id)
        order["offered"].setdefault(provider_id, now())


def plan_shifts(order, provider_id, start=None):
    """(Re)plans the worker's shift requests on the order from start (default: the order's date_time)."""
    for request_id in [r for r, shift in SHIFTS.items() if shift["order"] is order and shift["provider_id"] == provider_id]:
        del SHIFTS[request_id]
    start = start or order["attributes"].get("date_time")
    if not start:
        return
    first = datetime.datetime.strptime(start, "%m%d%Y %H%M")
    last = datetime.datetime.strptime(order["end_date"], "%Y%m%d").date() if order.get("end_date") else first.date()
    duration = datetime.timedelta(minutes=order["attributes"].get("duration") or 0)
    day = first
    while day.date() <= last:
        request_id = next(IDS)
        SHIFTS[request_id] = {"request_id": request_id, "order": order, "provider_id": provider_id, "request_status": COMMITTED,
                              "planned_checkin": day, "planned_checkout": day + duration, "break_list": []}
        day += datetime.timedelta(days=1)


def assign(order, assignments):
    for assignment in assignments or []:
        worker(assignment["provider_id"])
        pay = job_attributes(assignment.get("attrib_list")).get("manual_pay_hourly")
        order["assigned"][assignment["provider_id"]] = {"pay": pay, "at": now()}
        order["removed"].discard(assignment["provider_id"])
        plan_shifts(order, assignment["provider_id"])


def p_create_job_order(body, user):
    attributes = job_attributes(body.get("attrib_list"))
    if not attributes.get("date_time"):
        return refuse("date_time is required")
    key = (next(IDS), 1)
    order = ORDERS[key] = {"job_id": key[0], "job_instance": 1, "job_order_id": next(IDS), "attributes": attributes,
                           "ext_order_id": attributes.get("ext_order_id"), "worker_count": body.get("worker_count"),
                           "day_list": body.get("day_list"), "end_date": body.get("end_date"),
                           "offered": {}, "assigned": {}, "removed": set(), "rejected": set()}
    try:
        offer(order, body.get("provider_list"))
        assign(order, body.get("worker_assignments"))
    except Refused:
        del ORDERS[key]
        raise
    return order_ids(order)


def p_change_job_order(body, user):
    order = find_order(body)
    changes = job_attributes(body.get("attrib_list"))
    order["attributes"].update(changes)
    for key in ("worker_count", "end_date", "day_list"):
        if body.get(key) is not None:
            order[key] = body[key]
    offer(order, body.get("provider_list"))
    assign(order, body.get("worker_assignments"))
    if "date_time" in changes or body.get("end_date"):
        for provider_id in order["assigned"]:
            plan_shifts(order, provider_id)
    return order_ids(order)


def p_get_prelim_qualified_workers(body, user):
    wanted = job_attributes(body.get("attrib_list"))
    skill, credentials = wanted.get("lf_skills"), set(wanted.get("lf_credentials") or [])
    qualified = []
    for w in USERS.values():
        held = lambda name: w["profile"].get(attribute_id(name)) or []
        if w["kind"] == "worker" and (skill is None or skill in held("lf_skills")) and credentials <= set(held("lf_credentials")):
            fields = worker_fields(w)
            qualified.append({key: fields[key] for key in ("user_id", "provider_id", "ext_employee_id", "full_name")})
            qualified[-1].update(login_status=0, vetting_status=w["profile"].get(attribute_id("provider_vetting_status"), 0))
    return {"success": True, "provider_list": qualified}


def p_assign_job_workers(body, user):
    order = find_order(body)
    assign(order, [{"provider_id": p} for p in body.get("provider_list") or []] + (body.get("worker_assignments") or []))
    return {"success": True}


def p_cancel_job_assignment(body, user):
    order = find_order(body)
    if order["assigned"].pop(body.get("provider_id"), None) is None:
        return refuse("Worker %s is not assigned to job %s" % (body.get("provider_id"), order["job_id"]))
    order["removed"].add(body["provider_id"])
    since = datetime.datetime.strptime(body["cancel_date"], "%Y%m%d") if body.get("cancel_date") else datetime.datetime.min
    for shift in SHIFTS.values():
        if shift["order"] is order and shift["provider_id"] == body["provider_id"] and shift["planned_checkin"] >= since:
            shift["request_status"] = CANCELLED
    return {"success": True}


def p_get_job_order_assignments(body, user):
    order = find_order(body)
    rows = [dict(worker_fields(worker(p)), assigned=True, assignment_datetime=a["at"].isoformat()) for p, a in order["assigned"].items()]
    rows += [dict(worker_fields(worker(p)), assigned=False, assignment_datetime=now().isoformat()) for p in sorted(order["removed"])]
    return {"success": True, "order_assignments": rows}


def interested(order):
    return [p for p in order["offered"] if order["attributes"].get("interest_flag")
            and p not in order["rejected"] and p not in order["assigned"]]


def p_get_order_tracking_info(body, user):
    order = find_order(body)
    status = lambda p: 3 if p in order["rejected"] else 2 if p in order["assigned"] else 1
    return {"success": True, "worker_list": [dict(worker_fields(worker(p)), notify_datetime=at.isoformat(), status=status(p))
                                             for p, at in order["offered"].items()]}


def p_get_order_interested_workers(body, user):
    order = find_order(body)
    return {"success": True, "worker_list": [dict(worker_fields(worker(p)), notify_datetime=order["offered"][p].isoformat(),
                                                  interest_datetime=order["offered"][p].isoformat()) for p in interested(order)]}


def p_reject_interested_order_workers(body, user):
    order = find_order(body)
    if not body.get("provider_list"):
        return refuse("provider_list is required")
    for provider_id in body["provider_list"]:
        if provider_id not in interested(order):
            return refuse("Worker %s is not interested in job %s" % (provider_id, order["job_id"]))
    order["rejected"].update(body["provider_list"])
    return {"success": True}


def p_update_job_pick_list(body, user):
    order = find_order(body)
    if not body.get("provider_list"):
        return refuse("provider_list is required")
    offer(order, body["provider_list"])
    return {"success": True}


def p_change_job_assignment(body, user):
    order = find_order(body)
    if body.get("provider_id") not in order["assigned"]:
        return refuse("Worker %s is not assigned to job %s" % (body.get("provider_id"), order["job_id"]))
    changes = job_attributes(body.get("attrib_list"))
    if changes.get("manual_pay_hourly") is not None:
        order["assigned"][body["provider_id"]]["pay"] = changes["manual_pay_hourly"]
    if changes.get("date_time"):
        order["end_date"] = body.get("end_date") or order["end_date"]
        plan_shifts(order, body["provider_id"], changes["date_time"])
    return order_ids(order)


def p_create_welcome_smartlink(body, user):
    links = []
    for ext_id in body.get("ext_employee_ids") or []:
        if any(w["kind"] == "worker" and w["profile"].get(attribute_id("ext_employee_id")) == ext_id for w in USERS.values()):
            links.append({"id": ext_id, "smart_link": "%s/welcome/%s" % (BASE_URL, uuid.uuid4().hex)})
    if not links:
        return refuse("No worker has these ext_employee_ids")
    return {"success": True, "smartlinks": links}


def stamp(value):
    return value.strftime("%Y-%m-%d %H:%M:%S") if value else None


def clock(text):
    return datetime.datetime.strptime(text, "%m%d%Y %H%M%S")


def find_shift(body):
    shift = SHIFTS.get(body.get("request_id"))
    if shift is None:
        raise Refused(200, "Unknown request_id: %s" % body.get("request_id"))
    return shift


def session(shift):
    w, order = worker_fields(worker(shift["provider_id"])), shift["order"]
    return {"request_id": shift["request_id"], "job_id": order["job_id"], "job_instance": order["job_instance"],
            "job_order_id": order["job_order_id"], "type": 1,
            "status": {"type": shift["request_status"], "name": STATUS_NAMES[shift["request_status"]]},
            "service_checkin": shift.get("checkin") is not None, "service_complete": shift.get("checkout") is not None,
            "serv_user_id": str(w["user_id"]), "serv_provider_id": str(w["provider_id"]),
            "serv_first_name": w["first_name"], "serv_last_name": w["last_name"]}


def p_list_sessions(body, user):
    start, end = (datetime.datetime.strptime(body[key], "%Y%m%d %H%M") for key in ("start_date", "end_date"))
    providers = {int(o) for f in body.get("system_filters") or [] if f.get("type") == 1 for o in f.get("options") or []}
    return {"success": True, "request_list": [session(shift) for shift in SHIFTS.values()
                                              if start <= shift["planned_checkin"] <= end
                                              and (not providers or shift["provider_id"] in providers)]}


def p_worker_checkin(body, user):
    shift = find_shift(body)
    if shift["request_status"] != COMMITTED:
        return refuse("Shift %s is %s" % (shift["request_id"], STATUS_NAMES[shift["request_status"]]))
    shift.update(checkin=clock(body["checkin_datetime"]), checkin_lat=body.get("latitude"), checkin_lon=body.get("longitude"),
                 request_status=CHECKED_IN)
    return {"success": True, "request_list": [session(shift)]}


def worked_minutes(shift):
    return int((shift["checkout"] - shift["checkin"]).total_seconds() // 60) - sum(b["break_time"] for b in shift["break_list"])


def p_worker_checkout(body, user):
    shift = find_shift(body)
    if shift["request_status"] != CHECKED_IN:
        return refuse("Shift %s is not checked in" % shift["request_id"])
    shift.update(checkout=clock(body["checkout_datetime"]), checkout_lat=body.get("latitude"), checkout_lon=body.get("longitude"),
                 request_status=COMPLETED, review={attribute(e["attrib_id"])["name"]: profile_value(e) for e in body.get("attrib_list") or []})
    shift["request_total_time"] = worked_minutes(shift)
    return {"success": True, "request_list": [session(shift)]}


def timepay(shift):
    return {"request_id": shift["request_id"], "request_status": shift["request_status"],
            "planned_checkin": stamp(shift["planned_checkin"]), "planned_checkout": stamp(shift["planned_checkout"]),
            "estimated_duration": shift["order"]["attributes"].get("duration"),
            "checkin_datetime": stamp(shift.get("checkin")), "checkout_datetime": stamp(shift.get("checkout")),
            "checkin_lat": shift.get("checkin_lat"), "checkin_lon": shift.get("checkin_lon"),
            "checkout_lat": shift.get("checkout_lat"), "checkout_lon": shift.get("checkout_lon") or 0,
            "request_total_time": shift.get("request_total_time"), "verified": shift.get("verified", False),
            "verifier_name": shift.get("verifier_name"), "verified_user_id": shift.get("verified_user_id"),
            "verified_datetime": stamp(shift.get("verified_datetime")),
            "break_list": [dict(b, break_start_datetime=stamp(b["break_start_datetime"]), break_end_datetime=stamp(b["break_end_datetime"]))
                           for b in shift["break_list"]]}


def p_get_order_shifts_timepay(body, user):
    if body.get("request_id") is not None:
        shifts = [find_shift(body)]
        order = shifts[0]["order"]
    else:
        order = find_order(body)
        first, last = (datetime.datetime.strptime(body[key], "%Y%m%d").date() for key in ("start_date", "end_date"))
        shifts = sorted((x for x in SHIFTS.values() if x["order"] is order and first <= x["planned_checkin"].date() <= last),
                        key=lambda x: x["planned_checkin"])
    every = [x for x in SHIFTS.values() if x["order"] is order]
    return {"success": True, "request_list": [timepay(x) for x in shifts],
            "order_info": {"job_id": order["job_id"], "job_instance": order["job_instance"], "ext_order_id": order["ext_order_id"],
                           "verified": all(x.get("verified") for x in every), "custom_data": order.get("custom_data", {})}}


def p_verify_shifts(body, user):
    if not body.get("request_list"):
        return refuse("request_list is required")
    verified = []
    for item in body["request_list"]:
        shift, changes = find_shift(item), item.get("changes") or {}
        if changes.get("checkin_datetime"):
            shift["checkin"] = clock(changes["checkin_datetime"])
        if changes.get("checkout_datetime"):
            shift["checkout"] = clock(changes["checkout_datetime"])
        if shift.get("checkin") is None or shift.get("checkout") is None:
            return refuse("Shift %s has no check-in and check-out times" % shift["request_id"])
        if changes.get("break_total_time") is not None:
            # One break of that many minutes, halfway through the shift.
            start = shift["checkin"] + (shift["checkout"] - shift["checkin"]) / 2
            shift["break_list"] = [{"break_type": 1, "break_start_datetime": start, "break_time": changes["break_total_time"],
                                    "break_end_datetime": start + datetime.timedelta(minutes=changes["break_total_time"])}]
        shift["request_total_time"] = changes["request_total_time"] if changes.get("request_total_time") is not None else worked_minutes(shift)
        shift.update(verified=True, verifier_name=user, verified_user_id=0, verified_datetime=now(),
                     worker_rating=changes.get("worker_rating"), request_status=COMPLETED)
        order = shift["order"]
        verified.append({"job_id": order["job_id"], "job_instance": order["job_instance"], "ext_order_id": order["ext_order_id"]})
    return {"success": True, "verified_orders": verified, "shift_errors": []}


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
    "create_job_order": p_create_job_order,
    "change_job_order": p_change_job_order,
    "get_prelim_qualified_workers": p_get_prelim_qualified_workers,
    "assign_job_workers": p_assign_job_workers,
    "cancel_job_assignment": p_cancel_job_assignment,
    "get_job_order_assignments": p_get_job_order_assignments,
    "get_order_tracking_info": p_get_order_tracking_info,
    "get_order_interested_workers": p_get_order_interested_workers,
    "reject_interested_order_workers": p_reject_interested_order_workers,
    "update_job_pick_list": p_update_job_pick_list,
    "change_job_assignment": p_change_job_assignment,
    "create_welcome_smartlink": p_create_welcome_smartlink,
    "get_order_shifts_timepay": p_get_order_shifts_timepay,
    "list_sessions": p_list_sessions,
    "worker_checkin": p_worker_checkin,
    "worker_checkout": p_worker_checkout,
    "verify_shifts": p_verify_shifts,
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
        try:
            return 200, route(body, user)
        except Refused as refused:
            return 200, refuse(str(refused))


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
    global BASE_URL
    BASE_URL = "http://127.0.0.1:%d" % port
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("stand-in listening on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
