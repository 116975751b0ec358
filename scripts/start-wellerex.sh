#!/bin/bash
# Starts WelleRex here with its stand-ins from stubs/: the device stand-ins on their ptys, the VAN server,
# the FTP/SMTP/crypto REST/log servers, the pty LD_PRELOAD library and the native libraries' path.
# A WelleRex.ini for this machine (stubs/WelleRex.ini) is copied beside the program when none is there.
# Uses $DISPLAY when set, else starts Xvfb :77 with a tray (trayer). Stop what it started: scripts/start-wellerex.sh stop
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
APP="$ROOT/002_WelleRexWin/bin/Debug/net48"
RUN="$ROOT/stubs/van/run"
stop_pid() { if [ -f "$RUN/$1.pid" ]; then kill "$(cat "$RUN/$1.pid")" 2>/dev/null || true; rm -f "$RUN/$1.pid"; fi; }
if [ "$1" = "stop" ]; then   # only what this script started (pid files)
  for n in wellerex van trayer; do stop_pid $n; done
  bash "$ROOT/stubs/devices/start-devices.sh" stop || true
  bash "$ROOT/stubs/servers/stop-servers.sh" || true
  exit 0
fi
bash "$ROOT/scripts/setup.sh"
[ -f "$APP/WelleRex.exe" ] || dotnet build "$ROOT/WelleRex.sln" -nologo -v q
[ -f "$APP/WelleRex.ini" ] || cp "$ROOT/stubs/WelleRex.ini" "$APP/WelleRex.ini"
# the reader stand-in at the firmware stubs/ftp offers, as the INI registers it ([reader] version, fwuse=1)
READER_ARGS="${READER_ARGS:---version 1101}" bash "$ROOT/stubs/devices/start-devices.sh" start
bash "$ROOT/stubs/servers/start-servers.sh"
mkdir -p "$RUN"
if ! (exec 3<>/dev/tcp/127.0.0.1/9563) 2>/dev/null; then
  setsid python3 "$ROOT/stubs/van/van_server.py" --port 9563 >"$RUN/van.log" 2>&1 < /dev/null & echo $! >"$RUN/van.pid"
fi
if [ -z "$DISPLAY" ]; then
  export DISPLAY=:77
  pgrep -f "Xvfb :77" >/dev/null || (Xvfb :77 -screen 0 1280x1024x24 >/dev/null 2>&1 &)
  for _ in $(seq 50); do [ -e /tmp/.X11-unix/X77 ] && break; sleep 0.1; done
  # a system tray for the tray icon (open/exit menu)
  pgrep -f "trayer --display :77" >/dev/null || (setsid trayer --display :77 --align right --widthtype request >/dev/null 2>&1 & echo $! >"$RUN/trayer.pid")
fi
cd "$APP"
export LD_PRELOAD="$ROOT/build/native/libptyserial.so" LD_LIBRARY_PATH="$ROOT/build/native:$LD_LIBRARY_PATH"
echo $$ >"$RUN/wellerex.pid"
exec mono --debug WelleRex.exe "$@"
