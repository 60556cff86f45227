#!/usr/bin/env python3
"""Stand-in for a Mantis bug tracker (not the real PHP application).

Serves, on 127.0.0.1 only, the pages, element ids and page flow that the Grasshopper Mantis
plug-in drives through its hidden browser: login, the project selector, the report form and
logout, plus a list of the reported issues. Users, sessions, projects and issues are kept in
memory while it runs; every submitted report is stored with all its fields.

    python3 mantis_server.py --port 8989 --user alice:secret --project Alpha --project Beta

Port 0 takes a free port; the first line printed tells the address.
"""
import argparse
import html
import secrets
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

COOKIE = "MANTIS_STRING_COOKIE"
CHOICES = {
    "category": ["General", "Build", "User interface"],
    "reproducibility": ["always", "sometimes", "random", "have not tried"],
    "severity": ["feature", "minor", "major", "crash"],
    "priority": ["low", "normal", "high", "urgent"],
}


class Tracker:
    def __init__(self, users, projects):
        self.users = users
        self.projects = projects
        self.sessions = {}  # token -> {"user": name, "project": id}
        self.issues = []


def page(title, body):
    return ('<?xml version="1.0" encoding="utf-8"?>\n'
            '<html xmlns="http://www.w3.org/1999/xhtml"><head><title>%s - Mantis</title></head>'
            '<body>%s</body></html>' % (html.escape(title), body))


def select(name, options, selected=None, extra=""):
    items = "".join('<option value="%s"%s>%s</option>' % (
        html.escape(str(value)), ' selected="selected"' if str(value) == str(selected) else "", html.escape(text))
        for value, text in options)
    return '<select name="%s" id="%s"%s>%s</select>' % (name, name, extra, items)


class Handler(BaseHTTPRequestHandler):
    tracker = None

    def log_message(self, format, *args):
        pass

    def session(self):
        for part in self.headers.get("Cookie", "").split(";"):
            name, _, value = part.strip().partition("=")
            if name == COOKIE and value in self.tracker.sessions:
                return value
        return None

    def send(self, status, body="", headers=()):
        data = body.encode("utf-8")
        self.send_response(status)
        for name, value in headers:
            self.send_header(name, value)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def redirect(self, target, headers=()):
        self.send(302, "", [("Location", target)] + list(headers))

    def form(self):
        length = int(self.headers.get("Content-Length") or 0)
        fields = urllib.parse.parse_qs(self.rfile.read(length).decode("utf-8"), keep_blank_values=True)
        return {name: values[-1] for name, values in fields.items()}

    def do_GET(self):
        self.route(urllib.parse.urlparse(self.path).path.rsplit("/", 1)[-1], {})

    def do_POST(self):
        self.route(urllib.parse.urlparse(self.path).path.rsplit("/", 1)[-1], self.form())

    def route(self, name, fields):
        tracker, token = self.tracker, self.session()
        if name in ("", "index.php", "login_page.php"):
            return self.send(200, page("Login", '<form id="login_form" name="login_form" method="post" action="login.php">'
                                       'Username <input type="text" id="username" name="username" value=""/> '
                                       'Password <input type="password" id="password" name="password" value=""/> '
                                       '<input type="submit" value="Login"/></form>'))
        if name == "login.php":
            user = fields.get("username", "")
            if tracker.users.get(user) != fields.get("password") or user == "":
                return self.redirect("login_page.php")
            token = secrets.token_hex(16)
            # With a single project, that project is the current one from the start.
            tracker.sessions[token] = {"user": user, "project": 1 if len(tracker.projects) == 1 else 0}
            return self.redirect("my_view_page.php", [("Set-Cookie", "%s=%s; path=/" % (COOKIE, token))])
        if name == "logout_page.php":
            tracker.sessions.pop(token, None)
            return self.redirect("login_page.php", [("Set-Cookie", "%s=; path=/; max-age=0" % COOKIE)])
        if name == "view_all_bug_page.php":
            return self.send(200, page("Issues", self.issue_table()))
        if token is None:
            return self.redirect("login_page.php")
        session = tracker.sessions[token]
        if name in ("my_view_page.php", "main_page.php"):
            projects = [(0, "All Projects")] + list(enumerate(tracker.projects, 1))
            return self.send(200, page("My view", '<form id="form_set_project" method="post" action="set_project.php">'
                                       'Logged in as %s. Project %s</form>' % (html.escape(session["user"]),
                                       select("project_id", projects, session["project"], ' onchange="this.form.submit()"'))))
        if name == "set_project.php":
            session["project"] = int(fields.get("project_id", 0))
            return self.redirect("my_view_page.php")
        if name == "bug_report_page.php":
            return self.send(200, page("Report issue", self.report_form(session)))
        if name == "bug_report.php":
            issue = dict(fields, id=len(tracker.issues) + 1, reporter=session["user"],
                         project=tracker.projects[session["project"] - 1] if session["project"] else "")
            tracker.issues.append(issue)
            return self.redirect("view_all_bug_page.php")
        self.send(404, page("Not found", "<p>No such page.</p>"))

    def report_form(self, session):
        rows = [(label, select(field, list(enumerate(choices, 1)) if field != "category" else [(c, c) for c in choices]))
                for field, choices, label in ((f, CHOICES[f], f.capitalize()) for f in CHOICES)]
        rows += [("Summary", '<input type="text" name="summary" id="summary" value=""/>'),
                 ("Description", '<textarea name="description" id="description" rows="8" cols="60"></textarea>'),
                 ("Steps To Reproduce", '<textarea name="steps_to_reproduce" id="steps_to_reproduce" rows="8" cols="60"></textarea>'),
                 ("", '<input type="hidden" name="m_id" value="0"/>'),
                 ("Report Stay", '<input type="checkbox" name="report_stay" id="report_stay"/>')]
        body = "".join("<tr><td>%s</td><td>%s</td></tr>" % (html.escape(label), field) for label, field in rows)
        return ('<form id="report_bug_form" name="report_bug_form" method="post" action="bug_report.php">'
                '<input type="hidden" name="project_id" value="%d"/><table><tbody>%s'
                '<tr><td colspan="2"><input type="submit" name="submit" value="Submit Report"/></td></tr>'
                '</tbody></table></form>' % (session["project"], body))

    def issue_table(self):
        columns = ["id", "project", "reporter", "category", "reproducibility", "severity", "priority",
                   "summary", "description", "steps_to_reproduce"]
        head = "".join("<th>%s</th>" % c for c in columns)
        rows = "".join("<tr>%s</tr>" % "".join('<td class="%s">%s</td>' % (c, html.escape(str(issue.get(c, ""))))
                                               for c in columns) for issue in self.tracker.issues)
        return '<table id="issues"><tr>%s</tr>%s</table>' % (head, rows)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8989)
    parser.add_argument("--user", action="append", default=[], help="name:password")
    parser.add_argument("--project", action="append", default=[])
    args = parser.parse_args()
    Handler.tracker = Tracker(dict(user.split(":", 1) for user in args.user), args.project or ["Default"])
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("listening on http://127.0.0.1:%d/" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    sys.exit(main())
