#!/bin/bash
# Starts WelleRex here with its stand-ins from stubs/: the device stand-ins on their ptys, the VAN server,
# the FTP/SMTP/crypto REST/log servers, the pty LD_PRELOAD library and the native libraries' path.
# A WelleRex.ini for this machine (stubs/WelleRex.ini) is copied beside the program when none is there.
# Uses $DISPLAY when set, else starts Xvfb. Stop everything with: scripts/start-wellerex.sh stop
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
APP="$ROOT/002_WelleRexWin/bin/Debug/net48"
if [ "$1" = "stop" ]; then
  pkill -f "mono.*WelleRex.exe" || true
  pkill -f van_server.py || true
  bash "$ROOT/stubs/devices/start-devices.sh" stop || true
  bash "$ROOT/stubs/servers/stop-servers.sh" || true
  exit 0
fi
bash "$ROOT/scripts/setup.sh"
[ -f "$APP/WelleRex.exe" ] || dotnet build "$ROOT/WelleRex.sln" -nologo -v q
[ -f "$APP/WelleRex.ini" ] || cp "$ROOT/stubs/WelleRex.ini" "$APP/WelleRex.ini"
bash "$ROOT/stubs/devices/start-devices.sh" start
bash "$ROOT/stubs/servers/start-servers.sh"
mkdir -p "$ROOT/stubs/van/run"
pgrep -f van_server.py >/dev/null || (setsid python3 "$ROOT/stubs/van/van_server.py" --port 9563 >"$ROOT/stubs/van/run/van.log" 2>&1 < /dev/null &)
if [ -z "$DISPLAY" ]; then
  export DISPLAY=:77
  pgrep -f "Xvfb :77" >/dev/null || (Xvfb :77 -screen 0 1280x1024x24 >/dev/null 2>&1 &)
  for _ in $(seq 50); do [ -e /tmp/.X11-unix/X77 ] && break; sleep 0.1; done
fi
cd "$APP"
export LD_PRELOAD="$ROOT/build/native/libptyserial.so" LD_LIBRARY_PATH="$ROOT/build/native:$LD_LIBRARY_PATH"
exec mono --debug WelleRex.exe "$@"
