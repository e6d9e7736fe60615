#!/usr/bin/env bash
# Builds every part and runs the tests under Mono inside Xvfb; the last line is "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")"
dotnet build All.sln -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)
export MONO_IOMAP=all
log=$(mktemp)
xvfb-run -a mono "$runner/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -noappdomain 2>&1 | tee "$log"
rc=$?
total=$(grep -E '^=== TEST EXECUTION SUMMARY ===' -A20 "$log" | grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+' | tail -1)
t=$(echo "$total" | sed -E 's/Total: ([0-9]+).*/\1/'); e=$(echo "$total" | sed -E 's/.*Errors: ([0-9]+).*/\1/'); f=$(echo "$total" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(grep -oE 'Skipped: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
if [ -z "$total" ]; then echo "0 passed, 1 failed"; exit 1; fi
failed=$((f + e)); passed=$((t - f - ${skipped:-0}))
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ] || rc=1
echo "$passed passed, $failed failed"
exit $rc
