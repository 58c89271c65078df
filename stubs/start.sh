#!/usr/bin/env bash
# Starts the program on a clean machine (as root): machine setup, build, the stand-in agency server
# (unless one already answers on localhost:44380) and the stand-in desktop program (torverio), then
# the host program that plays Outlook with the add-in loaded, under xvfb-run when there is no DISPLAY.
# Everything it started is stopped when the host exits. Arguments go to the host (a mailbox file).
set -euo pipefail
REPO="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
cd "$REPO"
bash stubs/setup.sh
export TEMP="${TEMP:-/tmp}" MONO_IOMAP=all
dotnet build stubs/Host/Host.csproj
dotnet build stubs/AgencyServer -c Release

started=()
stop() { for p in "${started[@]}"; do kill "$p" 2>/dev/null || true; done; }
trap stop EXIT
answers() { (exec 3<>/dev/tcp/127.0.0.1/44380) 2>/dev/null; }

if ! answers; then
  dotnet stubs/AgencyServer/bin/Release/net10.0/AgencyServer.dll &
  started+=($!)
  for _ in $(seq 120); do answers && break; kill -0 "${started[0]}" || { echo "agency server failed" >&2; exit 1; }; sleep 0.5; done
  answers || { echo "agency server did not answer on https://localhost:44380" >&2; exit 1; }
fi
stubs/TorveRio/torverio &
started+=($!)

run=(mono stubs/Host/bin/Debug/net48/OutlookHost.exe "$@")
if [ -z "${DISPLAY:-}" ]; then run=(xvfb-run -a -s "-screen 0 1366x800x24" "${run[@]}"); fi
"${run[@]}"
