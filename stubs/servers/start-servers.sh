#!/bin/bash
# Starts the local stand-ins for the servers WelleRex talks to, all bound to 127.0.0.1:
#   FTP   (Debian python3-pyftpdlib)  ftp://127.0.0.1:$FTP_PORT        stand-in for the update server ftp://203.0.113.10;
#                                     serves stubs/ftp read-only, anonymous (manifest, updater, notice, firmware, BIN list)
#   SMTP  (Debian python3-aiosmtpd)   127.0.0.1:$SMTP_PORT             keeps every mail it receives in $RUN_DIR/mail (maildir)
#   crypto pay REST (crypto_server.py) https://localhost:$CRYPTO_PORT  stand-in for https://qrt.payment-gateway.example;
#                                     its certificate comes from a local CA made here and added to Mono's user trust store
#   log server (log_server.py)         http://127.0.0.1:$LOG_PORT/api/log  stand-in for http://203.0.113.10:5000; appends to $RUN_DIR/weblog.txt
# WelleRex reaches them through WelleRex.ini: [daemon] ftpserver, [mail] smtpserver/to, [qr] cryptourl, [log] url (+ server).
# Safe to run twice: a server already answering on its port is left alone. Stop: stubs/servers/stop-servers.sh (same RUN_DIR).
# Environment: RUN_DIR (default stubs/servers/run), FTP_PORT 2121, SMTP_PORT 2525, CRYPTO_PORT 8443, LOG_PORT 5000,
#              TLS_DIR (default stubs/servers/tls), CRYPTO_HKEY (hash key the REST stand-in checks), CRYPTO_PAID_AFTER (query count that finds a QR paid, 0 = only /stub/pay).
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
ROOT="$(cd "$HERE/../.." && pwd)"
RUN_DIR="${RUN_DIR:-$HERE/run}"
FTP_PORT="${FTP_PORT:-2121}"
SMTP_PORT="${SMTP_PORT:-2525}"
CRYPTO_PORT="${CRYPTO_PORT:-8443}"
LOG_PORT="${LOG_PORT:-5000}"
CRYPTO_HKEY="${CRYPTO_HKEY:-YOUR_HASH_KEY_32_CHARACTERS_HERE}"
CRYPTO_PAID_AFTER="${CRYPTO_PAID_AFTER:-2}"
PY=/usr/bin/python3
FTP_ROOT="$ROOT/stubs/ftp"
TLS="${TLS_DIR:-$HERE/tls}"
mkdir -p "$RUN_DIR/mail/cur" "$RUN_DIR/mail/new" "$RUN_DIR/mail/tmp" "$TLS"

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

start() {  # name port command...
  local name="$1" port="$2"; shift 2
  if listening "$port"; then
    echo "$name: already listening on 127.0.0.1:$port"
    return 0
  fi
  setsid "$@" >"$RUN_DIR/$name.log" 2>&1 < /dev/null &
  echo $! > "$RUN_DIR/$name.pid"
  for _ in $(seq 1 50); do
    listening "$port" && { echo "$name: 127.0.0.1:$port (pid $(cat "$RUN_DIR/$name.pid"))"; return 0; }
    kill -0 "$(cat "$RUN_DIR/$name.pid")" 2>/dev/null || break
    sleep 0.1
  done
  echo "$name: failed to start, see $RUN_DIR/$name.log" >&2
  cat "$RUN_DIR/$name.log" >&2
  return 1
}

# the built updater and program go where the manifest's files[] point
mkdir -p "$FTP_ROOT/WelleRex/update/files"
for f in "$ROOT/003_Updater/bin/Debug/net48/RalveVik.exe" "$ROOT/002_WelleRexWin/bin/Debug/net48/WelleRex.exe"; do
  [ -f "$f" ] && cp -f "$f" "$FTP_ROOT/WelleRex/update/files/"
done

# TLS for the crypto stand-in: a local CA (made once per checkout in stubs/servers/tls, its name made unique so that
# Mono's store, which files CAs by name, keeps each) that Mono trusts, and a certificate for localhost.
# Mono's TLS (btls) does not match IP addresses in certificates, so the URL is https://localhost:PORT.
if [ ! -f "$TLS/server.crt" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -keyout "$TLS/ca.key" -out "$TLS/ca.crt" -days 3650 \
    -subj "/CN=WelleRex local stand-in CA $(date +%s%N)" -addext "basicConstraints=critical,CA:TRUE" \
    -addext "keyUsage=critical,keyCertSign,cRLSign" >/dev/null 2>&1
  openssl req -newkey rsa:2048 -nodes -keyout "$TLS/server.key" -out "$TLS/server.csr" -subj "/CN=localhost" >/dev/null 2>&1
  printf 'subjectAltName=DNS:localhost,IP:127.0.0.1\nbasicConstraints=CA:FALSE\nextendedKeyUsage=serverAuth\n' > "$TLS/server.ext"
  openssl x509 -req -in "$TLS/server.csr" -CA "$TLS/ca.crt" -CAkey "$TLS/ca.key" -CAcreateserial \
    -out "$TLS/server.crt" -days 3650 -extfile "$TLS/server.ext" >/dev/null 2>&1
fi
cert-sync --user "$TLS/ca.crt" >/dev/null

start ftp "$FTP_PORT" "$PY" -m pyftpdlib -i 127.0.0.1 -p "$FTP_PORT" -d "$FTP_ROOT"
start smtp "$SMTP_PORT" "$PY" -m aiosmtpd -n -l "127.0.0.1:$SMTP_PORT" -c aiosmtpd.handlers.Mailbox "$RUN_DIR/mail"
start crypto "$CRYPTO_PORT" "$PY" "$HERE/crypto_server.py" --port "$CRYPTO_PORT" --cert "$TLS/server.crt" --key "$TLS/server.key" \
  --hkey "$CRYPTO_HKEY" --paid-after "$CRYPTO_PAID_AFTER" --log "$RUN_DIR/crypto-requests.log"
start weblog "$LOG_PORT" "$PY" "$HERE/log_server.py" --port "$LOG_PORT" --out "$RUN_DIR/weblog.txt"
