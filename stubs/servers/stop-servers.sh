#!/bin/bash
# Stops the stand-in servers that start-servers.sh started (by the pids it wrote in RUN_DIR).
HERE="$(cd "$(dirname "$0")" && pwd)"
RUN_DIR="${RUN_DIR:-$HERE/run}"
for name in ftp smtp crypto weblog; do
  f="$RUN_DIR/$name.pid"
  [ -f "$f" ] || continue
  pid="$(cat "$f")"
  kill "$pid" 2>/dev/null && echo "$name: stopped (pid $pid)"
  rm -f "$f"
done
