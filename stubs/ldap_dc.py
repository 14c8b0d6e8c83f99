#!/usr/bin/env python3
# Stand-in for the domain controller's LDAP service (Active Directory), which these machines lack: answers a simple
# bind from the accounts on its command line (0 success, else 49 invalidCredentials), a base search of its domain DN
# (SearchResultDone: success, else 32 noSuchObject) and closes on unbind.
# Usage: python3 stubs/ldap_dc.py PORT DOMAIN_DN 'DOMAIN\name=password' ...
import socketserver
import sys


def read_element(data, i):
    """Reads the BER element at index i: its tag, its contents and the index after it."""
    tag, length, i = data[i], data[i + 1], i + 2
    if length & 0x80:
        size = length & 0x7F
        length, i = int.from_bytes(data[i:i + size], "big"), i + size
    return tag, data[i:i + length], i + length


def element(tag, contents):
    length = bytes([len(contents)]) if len(contents) < 0x80 else b"\x82" + len(contents).to_bytes(2, "big")
    return bytes([tag]) + length + contents


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        while True:
            head = self.rfile.read(2)
            if len(head) < 2:
                return
            length = head[1]
            if length & 0x80:
                length = int.from_bytes(self.rfile.read(length & 0x7F), "big")
            message = self.rfile.read(length)
            _, message_id, i = read_element(message, 0)
            operation, request, _ = read_element(message, i)
            if operation == 0x60:  # BindRequest: version, name, simple password [0]
                _, _, i = read_element(request, 0)
                _, name, i = read_element(request, i)
                _, password, _ = read_element(request, i)
                matches = accounts.get(name.decode().lower()) == password.decode()
                self.answer(message_id, 0x61, 0 if matches else 49)
            elif operation == 0x63:  # SearchRequest: its base object first
                _, base, _ = read_element(request, 0)
                self.answer(message_id, 0x65, 0 if base.decode().lower() == domain else 32)
            else:  # UnbindRequest
                return

    def answer(self, message_id, operation, result):
        result = element(0x0A, bytes([result])) + element(0x04, b"") + element(0x04, b"")
        self.wfile.write(element(0x30, element(0x02, message_id) + element(operation, result)))


if __name__ == "__main__":
    domain = sys.argv[2].lower()
    accounts = dict((name.lower(), password) for name, password in (a.split("=", 1) for a in sys.argv[3:]))
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
