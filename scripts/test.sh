#!/bin/bash
# Runs the tests under Xvfb with the pty LD_PRELOAD library, ends with "N passed, N failed".
# The settings-screen tests (DeviceAndSettingsTests) drive the screens from a message-loop thread of their own;
# Mono's WinForms does not take that thread once other tests made forms on theirs, so they run in a process of their own.
cd "$(dirname "$0")/.."
export LD_PRELOAD="$PWD/build/native/libptyserial.so"
passed=0; failed=0; rc=0
for filter in "FullyQualifiedName!~DeviceAndSettingsTests" "FullyQualifiedName~DeviceAndSettingsTests"; do
  log=$(mktemp)
  xvfb-run -a dotnet test WelleRex.sln --no-build --filter "$filter" 2>&1 | tee "$log"
  [ "${PIPESTATUS[0]}" -eq 0 ] || rc=1
  line=$(grep -E "Failed: +[0-9]+, Passed: +[0-9]+" "$log" | tail -1)
  [ -n "$line" ] || rc=1
  failed=$((failed + $(echo "${line:-Failed: 0,}" | sed -E 's/.*Failed: +([0-9]+).*/\1/')))
  passed=$((passed + $(echo "${line:-Passed: 0,}" | sed -E 's/.*Passed: +([0-9]+).*/\1/')))
  rm -f "$log"
done
echo "$passed passed, $failed failed"
exit $rc
