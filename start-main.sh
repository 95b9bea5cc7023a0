#!/usr/bin/env bash
# Starts the main program under Mono: first the serial controller stand-in (stubs/SerialDevice/start.sh),
# then JuLIStage/bin/Debug/net48/JuLIStage.exe; stops the stand-in when the program ends.
# Usage (from anywhere, after `dotnet build JuLIStage.sln`): ./start-main.sh [--no-device]
# Without a display it runs under xvfb-run on a 1920x1080 screen (the window's own size).
set -e
root="$(cd "$(dirname "$0")" && pwd)"
bin="$root/JuLIStage/bin/Debug/net48"
[ -f "$bin/JuLIStage.exe" ] || { echo "build first: dotnet build JuLIStage.sln" >&2; exit 1; }
# The code's paths join folders with '\'; OpenCV's native library and Windows Forms share the process.
export MONO_IOMAP=all DESKTOP_SESSION=kde
# The update check's and the log upload's FTP servers: this machine unless set (never the code's own addresses).
export JULISTAGE_UPDATE_SERVER="${JULISTAGE_UPDATE_SERVER:-ftp://127.0.0.1/}" JULISTAGE_LOG_SERVER="${JULISTAGE_LOG_SERVER:-ftp://127.0.0.1/}"
pids=()
if [ "$1" != "--no-device" ]; then
  out="$(bash "$root/stubs/SerialDevice/start.sh")"
  echo "$out"
  pids=($(echo "$out" | sed -n 's/^socat pid \([0-9]*\), stand-in pid \([0-9]*\).*/\1 \2/p'))
  port="$(echo "$out" | sed -n 's/^COM port.*: //p')"
  export MONO_CONFIG="$(echo "$out" | sed -n 's/^start the program with: MONO_CONFIG=//p')"
  # Once the program has written its settings, its saved port is the stand-in's (it tries that one first).
  [ -f "$bin/SYSTEMINFO.XML" ] && sed -i "s|<COMPORT NAME=\"[^\"]*\"|<COMPORT NAME=\"$port\"|" "$bin/SYSTEMINFO.XML"
fi
cd "$bin"
run=(mono JuLIStage.exe)
[ -n "$DISPLAY" ] || run=(xvfb-run -a -s "-screen 0 1920x1080x24" "${run[@]}")
set +e
"${run[@]}"
rc=$?
[ ${#pids[@]} -gt 0 ] && kill "${pids[@]}" 2>/dev/null
exit $rc
