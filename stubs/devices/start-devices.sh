#!/bin/bash
# Stand-in for: the payment devices on the shop PC's serial ports.
# Starts the card reader, CAT terminal and sign pad stand-ins on ptys linked as /dev/ttyUSBnn,
# prints their port names and writes them to $RUN_DIR/ports.env (sourced by WelleRex's start command).
#
#   stubs/devices/start-devices.sh [start|stop|status]
#
# Environment (defaults in brackets):
#   READER_LINK [/dev/ttyUSB70]  READER_ARGS  extra card_reader.py options, e.g. "--model KSP-S8 --card MS:9410851234567890:2812"
#   CAT_LINK    [/dev/ttyUSB71]  CAT_ARGS     extra cat_terminal.py options, e.g. "--refuse" or "--adsl 127.0.0.1:9563"
#   SIGNPAD_LINK [/dev/ttyUSB72]
#   PRINTER_LINK [/dev/ttyUSB74]  receipt printer (receipt_printer.py), receipts kept in $RUN_DIR/printed.txt
#   RUN_DIR     [stubs/devices/run]  pid files, logs (reader.log, cat.log, signpad.log), ports.env, receipts.txt
# Under Mono, programs that open these ports need LD_PRELOAD=$SERIAL_SHIM (written to ports.env).
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
ROOT="$(cd "$HERE/../.." && pwd)"
RUN_DIR="${RUN_DIR:-$HERE/run}"
READER_LINK="${READER_LINK:-/dev/ttyUSB70}"
CAT_LINK="${CAT_LINK:-/dev/ttyUSB71}"
SIGNPAD_LINK="${SIGNPAD_LINK:-/dev/ttyUSB72}"
PRINTER_LINK="${PRINTER_LINK:-/dev/ttyUSB74}"
SHIM="$ROOT/build/native/libptyserial.so"
mkdir -p "$RUN_DIR"

stop_one() {
  local f="$RUN_DIR/$1.pid"
  if [ -f "$f" ]; then
    local pid; pid=$(cat "$f")
    if kill -0 "$pid" 2>/dev/null; then
      kill "$pid"
      for _ in $(seq 30); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
    fi
    rm -f "$f"
  fi
}

start_one() {   # name link script args...
  local name=$1 link=$2 script=$3; shift 3
  stop_one "$name"
  python3 "$HERE/$script" --link "$link" "$@" >>"$RUN_DIR/$name.log" 2>&1 &
  echo $! >"$RUN_DIR/$name.pid"
  for _ in $(seq 50); do [ -L "$link" ] && [ -e "$link" ] && return 0; sleep 0.1; done
  echo "$name did not come up, see $RUN_DIR/$name.log" >&2
  return 1
}

case "${1:-start}" in
  start)
    [ -f "$SHIM" ] || { mkdir -p "$(dirname "$SHIM")"; gcc -shared -fPIC -O2 -o "$SHIM" "$ROOT/stubs/serialshim/ptyserial.c" -ldl; }
    # shellcheck disable=SC2086
    start_one reader "$READER_LINK" card_reader.py $READER_ARGS
    # shellcheck disable=SC2086
    start_one cat "$CAT_LINK" cat_terminal.py --print-out "$RUN_DIR/receipts.txt" $CAT_ARGS
    start_one signpad "$SIGNPAD_LINK" sign_pad.py
    start_one printer "$PRINTER_LINK" receipt_printer.py --out "$RUN_DIR/printed.txt"
    cat >"$RUN_DIR/ports.env" <<EOF
READER_PORT=$READER_LINK
CAT_PORT=$CAT_LINK
SIGNPAD_PORT=$SIGNPAD_LINK
PRINTER_PORT=$PRINTER_LINK
SERIAL_SHIM=$SHIM
EOF
    cat "$RUN_DIR/ports.env"
    ;;
  stop)
    stop_one reader; stop_one cat; stop_one signpad; stop_one printer
    ;;
  status)
    for n in reader cat signpad printer; do
      if [ -f "$RUN_DIR/$n.pid" ] && kill -0 "$(cat "$RUN_DIR/$n.pid")" 2>/dev/null; then echo "$n running"; else echo "$n stopped"; fi
    done
    ;;
  *)
    echo "usage: $0 [start|stop|status]" >&2; exit 2
    ;;
esac
