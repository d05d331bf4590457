#!/bin/sh
# Stops the Active Directory stand-in (slapd) started by start.sh, waiting until it has exited.
PIDF="$(cd "$(dirname "$0")/../.." && pwd)/run/ldap/slapd.pid"
[ -f "$PIDF" ] || exit 0
PID=$(cat "$PIDF"); kill "$PID" 2>/dev/null
for i in $(seq 1 50); do kill -0 "$PID" 2>/dev/null || break; sleep 0.2; done
rm -f "$PIDF"
