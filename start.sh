#!/bin/bash
# Builds the solution, then runs MiriRio with the programs it talks to, all inside one private
# network namespace (run as root: unshare -n, vsftpd on port 21):
#   vsftpd                 FTP server on 127.0.0.1:21, anonymous, root = the TimingServer's folder
#   stubs/TimingServer     plays a race description (first argument, default
#                          stubs/TimingServer/sample-race.txt): race files + UDP to 127.0.0.1:5000
#   stubs/Ledboard         LED pit board service, http://127.0.0.1:8000/LedboardControl/service
#   stubs/Camera           camera frames, http://127.0.0.1:8080/frame.jpg
# and the client, mono MiriRio.exe in MiriRio/bin/Debug/net48 (under xvfb-run when $DISPLAY is
# empty). The stand-ins are stopped when the client exits. Their logs are in stubs/bin/.
set -e
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
RACE="$(realpath "${1:-$ROOT/stubs/TimingServer/sample-race.txt}")"

if [ -z "$MIRIRIO_NETNS" ]; then
    cd "$ROOT"
    dotnet build MiriRio.sln
    exec env MIRIRIO_NETNS=1 unshare -n bash "$ROOT/start.sh" "$RACE"
fi

# Inside the namespace: loopback only; multicast and the broadcast ping stay on it.
ip link set lo up
ip route add 224.0.0.0/4 dev lo
ip route add 255.255.255.255 dev lo

LOGS="$ROOT/stubs/bin"
FTP="$ROOT/stubs/TimingServer/bin/ftp"
mkdir -p "$LOGS" /var/run/vsftpd/empty
rm -rf "$FTP"
mkdir -p "$FTP"

PIDS=()
stop_standins() {
    for pid in "${PIDS[@]}"; do
        kill "$pid" 2>/dev/null || true
    done
    wait 2>/dev/null || true
}
trap stop_standins EXIT
trap 'exit 130' INT TERM

sed "s|@FTP_ROOT@|$FTP|" "$ROOT/stubs/vsftpd.conf" > "$LOGS/vsftpd.conf"
vsftpd "$LOGS/vsftpd.conf" > "$LOGS/vsftpd.log" 2>&1 &
PIDS+=($!)
# The timing server writes the FTP files case-sensitively: no MONO_IOMAP for it.
env -u MONO_IOMAP mono "$ROOT/stubs/TimingServer/bin/Debug/net48/TimingServer.exe" "$RACE" "$FTP" > "$LOGS/TimingServer.log" 2>&1 &
PIDS+=($!)
mono "$ROOT/stubs/Ledboard/bin/Debug/net48/Ledboard.exe" > "$LOGS/Ledboard.log" 2>&1 &
PIDS+=($!)
mono "$ROOT/stubs/Camera/bin/Debug/net48/Camera.exe" > "$LOGS/Camera.log" 2>&1 &
PIDS+=($!)

# Wait until FTP lists the race files and both HTTP stand-ins have said they listen.
for i in $(seq 100); do
    if curl -s ftp://127.0.0.1/ 2>/dev/null | grep -q SetUpNew.NS \
        && grep -q "service at" "$LOGS/Ledboard.log" && grep -q "Camera at" "$LOGS/Camera.log"; then
        break
    fi
    sleep 0.2
done
for pid in "${PIDS[@]}"; do
    if ! kill -0 "$pid" 2>/dev/null; then
        echo "a stand-in did not start; see $LOGS/*.log" >&2
        tail -n 5 "$LOGS"/*.log >&2
        exit 1
    fi
done

cd "$ROOT/MiriRio/bin/Debug/net48"
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
    xvfb-run -a mono MiriRio.exe
else
    mono MiriRio.exe
fi
