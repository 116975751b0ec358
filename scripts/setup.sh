#!/bin/bash
# Installs what building, testing and running WelleRex here need (Debian packages). Safe to run twice.
set -e
# 로컬 서버 스탠드인(stubs/servers): python3-pyftpdlib, python3-aiosmtpd, openssl, ca-certificates-mono
PKGS="mono-complete xvfb python3 gcc libc6-dev fonts-nanum python3-pyftpdlib python3-aiosmtpd openssl ca-certificates-mono rsync"
PKGS="$PKGS trayer"  # 시스템 트레이 (Xvfb 에서 트레이 아이콘 메뉴): scripts/start-wellerex.sh
PKGS="$PKGS libssl-dev python3-cryptography"  # 키주입 스탠드인: libksnetenc.so (libcrypto), 키서버 stubs/van/key_server.py
missing=""
for p in $PKGS; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq $missing >/dev/null
fi

# 네이티브 스탠드인 (stubs/ksnetcomm, stubs/winapi): ksnetcomm.dll, user32/gdi32/dwmapi 대신 Mono 가 읽는 .so
# build/native/ (git 무시) 에 만든다. gcc, libc6-dev 필요.
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
mkdir -p "$ROOT/build/native"
gcc -shared -fPIC -O2 -Wall -fvisibility=hidden -o "$ROOT/build/native/libksnetcomm.so" "$ROOT/stubs/ksnetcomm/ksnetcomm.c"
gcc -shared -fPIC -O2 -Wall -fvisibility=hidden -o "$ROOT/build/native/libwinapi.so" "$ROOT/stubs/winapi/winapi.c" -ldl
# LD_PRELOAD library that lets Mono's SerialPort open the device stand-ins' ptys (stubs/serialshim)
gcc -shared -fPIC -O2 -Wall -o "$ROOT/build/native/libptyserial.so" "$ROOT/stubs/serialshim/ptyserial.c" -ldl
# libksnetenc.dll (리더기 키주입 암호, HIGHT) 대신 libksnetenc.so (stubs/ksnetenc), libssl-dev 필요
gcc -shared -fPIC -O2 -Wall -fvisibility=hidden -o "$ROOT/build/native/libksnetenc.so" "$ROOT/stubs/ksnetenc/ksnetenc.c" -lcrypto
