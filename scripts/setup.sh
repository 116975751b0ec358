#!/bin/bash
# Installs what building, testing and running WelleRex here need (Debian packages). Safe to run twice.
set -e
PKGS="mono-complete xvfb"
missing=""
for p in $PKGS; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq $missing >/dev/null
fi
