#!/usr/bin/env bash
# Builds the whole solution and runs every test with xunit's console runner under Mono:
# window tests under Xvfb, everything inside a private network namespace (loopback only).
set -euo pipefail
cd "$(dirname "$0")"

dotnet build MiriRio.sln -nologo -v q

runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
out=$(mktemp)
set +e
unshare -n bash -c '
    ip link set lo up
    ip route add 224.0.0.0/4 dev lo
    ip route add 255.255.255.255 dev lo
    MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" \
        mono "$0" tests/MiriRio.Tests/bin/Debug/net48/MiriRio.Tests.dll -noshadow' "$runner" 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
set -e

# "Total: N, Errors: E, Failed: F, Skipped: S" -> the plain closing line.
grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$out" | tail -n 1 |
    awk -F'[:,] ' '{ printf "%d passed, %d failed, %d skipped\n", $2 - $4 - $6 - $8, $4 + $6, $8 }'
rm -f "$out"
exit "$rc"
