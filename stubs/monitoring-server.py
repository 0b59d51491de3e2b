#!/usr/bin/env python3
"""Stand-in for the monitoring server (the program that receives the workstations' data and
commands their clients), which is not part of this code: it accepts one message, a line
"Id#UserName#Machine#Type" as UserDAL.SendMessageToServer sends it, logs what it got on standard
output, answers "OK <Type> <UserName>(<Machine>)" and ends.

    python3 stubs/monitoring-server.py [port] [address]    (default 9700 on 127.0.0.1)
"""
import socket
import sys

port = int(sys.argv[1]) if len(sys.argv) > 1 else 9700
address = sys.argv[2] if len(sys.argv) > 2 else "127.0.0.1"
server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
server.bind((address, port))
server.listen(1)
print("monitoring server stand-in listening on %s:%d" % (address, port), flush=True)
connection, _ = server.accept()
message = connection.makefile("r").readline().strip()
print("received: " + message, flush=True)
fields = message.split("#")
if len(fields) == 4:
    connection.sendall(("OK %s %s(%s)\n" % (fields[3], fields[1], fields[2])).encode())
else:
    connection.sendall(b"ERROR malformed message\n")
connection.close()
server.close()
