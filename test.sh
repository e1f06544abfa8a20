#!/usr/bin/env bash
# Builds the whole solution and runs every test with xunit's console runner under Mono: each test
# class in a process of its own (Mono's WinForms keeps per-process state between window tests),
# under Xvfb, inside a private network namespace (loopback only).
set -euo pipefail
cd "$(dirname "$0")"

dotnet build MiriRio.sln -nologo -v q

runner=tests/MiriRio.Tests/bin/Debug/net48/xunit.console.exe
tests=tests/MiriRio.Tests/bin/Debug/net48/MiriRio.Tests.dll
classes=$(grep -l '\[Fact\]' tests/MiriRio.Tests/*.cs | xargs sed -n 's/^ *public class \([A-Za-z0-9_]*\).*/\1/p')
out=$(mktemp)
rc=0
for class in $classes; do
    unshare -n bash -c '
        ip link set lo up
        ip route add 224.0.0.0/4 dev lo
        ip route add 255.255.255.255 dev lo
        MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" \
            mono "$0" "$1" -noshadow -class "MiriRio.Tests.$2"' "$runner" "$tests" "$class" 2>&1 | tee -a "$out" || rc=1
done

# "Total: N, Errors: E, Failed: F, Skipped: S" of each class -> the plain closing line.
grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$out" |
    awk -F'[:,] ' '{ t += $2; f += $4 + $6; s += $8 } END { printf "%d passed, %d failed, %d skipped\n", t - f - s, f, s }'
rm -f "$out"
exit "$rc"
