#!/usr/bin/env python3
# Stand-in for the Windows system registration tool, which the program starts to register and
# unregister component files. It exits 0 for an existing file that starts like a PE image ("MZ")
# and 1 otherwise; the unregister switch is accepted the same way. It writes nothing to the
# registry. The program passes the path wrapped in one delimiter character on both sides.
import os
import sys

argument = " ".join(sys.argv[1:])
if len(argument) > 1 and argument.find(argument[0], 1) > 0:
    path = argument[1:argument.find(argument[0], 1)]
else:
    path = argument.split(" /")[0].strip('"')
try:
    with open(path, "rb") as image:
        sys.exit(0 if image.read(2) == b"MZ" else 1)
except OSError:
    sys.exit(1)
