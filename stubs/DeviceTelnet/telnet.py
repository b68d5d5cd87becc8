#!/usr/bin/env python3
"""Stand-in for the telnet service (port 24) of the HyperNx head's gateway, to which ConfigurationForm
and SequenceForm (HyperNxGui) log in through MinimalisticTelnet.TelnetConnection (DraveLia) before and
after an FTP upload. It asks "login:" and "Password:", lets in the one user given, and answers each
command line with the prompt given; it runs no command, but appends each line to the transcript file.

    python3 telnet.py PORT USER PASSWORD PROMPT TRANSCRIPT
"""
import socketserver
import sys

port, user, password, prompt, transcript = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4], sys.argv[5]


class Session(socketserver.StreamRequestHandler):
    def ask(self, text):
        self.wfile.write(text.encode("latin-1"))
        line = self.rfile.readline()
        if not line:
            raise EOFError
        return line.decode("latin-1").rstrip("\r\n")

    def handle(self):
        try:
            while True:
                name = self.ask("login: ")
                if self.ask("Password: ") == password and name == user:
                    break
                self.wfile.write(b"Login incorrect\r\n")
            while True:
                line = self.ask("\r\n" + prompt)
                with open(transcript, "a") as log:
                    log.write(line + "\n")
        except (EOFError, OSError):
            pass


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


Server(("127.0.0.1", port), Session).serve_forever()
