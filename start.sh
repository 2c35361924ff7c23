#!/usr/bin/env bash
# Starts the server stand-in (127.0.0.1:8080, data in ./data) and the program.
# Usage: bash start.sh            (under Xvfb: xvfb-run -a bash start.sh)
set -uo pipefail
cd "$(dirname "$0")"
[ -f bin/WindowsApplicationMain.exe ] || dotnet build ERP.slnx -nologo -v q || exit 1
mkdir -p data
curl -sf -o /dev/null http://127.0.0.1:8080/SCBE00V2007Service/ServiceUser.asmx?WSDL || {
  MONO_MANAGED_WATCHER=disabled mono bin/Server/bin/Server.dll 8080 "$PWD/data" > data/server.log 2>&1 &
  for i in $(seq 1 60); do curl -sf -o /dev/null http://127.0.0.1:8080/SCBE00V2007Service/ServiceUser.asmx?WSDL && break; sleep 1; done
}
export FONTCONFIG_FILE="$PWD/WindowsApplicationMain/fonts.conf"
cd bin && LANG=zh_CN.UTF-8 MONO_IOMAP=all exec mono WindowsApplicationMain.exe
