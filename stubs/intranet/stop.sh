#!/bin/bash
# Stops the intranet stand-in (Apache httpd) that start.sh started for DATA.
DATA=${1:?usage: stop.sh DATA}
PID=$(cat "$DATA/run/httpd.pid") || exit 1
kill "$PID" || exit 1
for i in $(seq 50); do kill -0 "$PID" 2>/dev/null || exit 0; sleep 0.1; done
