#!/usr/bin/env bash
# Starts the controller stand-in: a socat pseudo-terminal pair, and SerialDevice.exe on one end.
# Prints the other end's path: the program's COM port setting (SYSTEMINFO.XML STAGE/COMPORT@NAME).
# Usage: start.sh [port path]   (build first: dotnet build JuLIStage.sln)
# The default port is /dev/ttyUSB-sim when /dev is writable: AutoComportConnect only tries the
# ports that SerialPort.GetPortNames() lists, which under Mono are /dev/ttyS*, /dev/ttyUSB*, /dev/ttyACM*.
# It also writes $DIR/mono-config: start the program with MONO_CONFIG set to it, so that Mono's
# SerialPort opens a pty (see PtyModemLines.cs). Stop: kill the two process ids it prints.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
exe="$here/bin/Debug/net48/SerialDevice.exe"
[ -f "$exe" ] || { echo "build first: dotnet build JuLIStage.sln" >&2; exit 1; }
DIR="${SERIALDEVICE_DIR:-/tmp/serialdevice}"
mkdir -p "$DIR"
app="${1:-}"
if [ -z "$app" ]; then
  if [ -w /dev ]; then app=/dev/ttyUSB-sim; else app="$DIR/app"; fi
fi
dev="$DIR/dev"
for link in "$dev" "$app"; do [ -L "$link" ] && rm -f "$link"; done
socat pty,raw,echo=0,link="$dev" pty,raw,echo=0,link="$app" >"$DIR/socat.log" 2>&1 &
socat_pid=$!
for _ in $(seq 50); do [ -e "$dev" ] && [ -e "$app" ] && break; sleep 0.1; done
mono "$exe" "$dev" >"$DIR/device.log" 2>&1 &
device_pid=$!
# Mono's own config without its closing tag, then the two dllmap lines of PtyModemLines.Config.
{
  sed '/<\/configuration>/d' /etc/mono/config
  sed -n 's/^ *"\(<dllmap.*\)" *[+;]$/\1/p' "$here/PtyModemLines.cs" | sed 's/\\"/"/g'
  echo "</configuration>"
} >"$DIR/mono-config"
echo "socat pid $socat_pid, stand-in pid $device_pid (log $DIR/device.log)"
echo "COM port (SYSTEMINFO.XML STAGE/COMPORT@NAME): $app"
echo "start the program with: MONO_CONFIG=$DIR/mono-config"
