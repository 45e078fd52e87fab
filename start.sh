#!/usr/bin/env bash
# Starts the program: table storage (azurite) and the API server stand-in on loopback (their output goes
# to a log in a temporary folder), then, once the server answers, the stand-in phone in the foreground.
# Azurite and the server stop when the phone quits. The phone keeps its app data in the folder given as
# the first argument (by default one in the temporary folder, kept between runs).
set -euo pipefail
cd "$(dirname "$0")"
[ -d stubs/Backend/node_modules ] || npm ci --prefix stubs/Backend --no-audit --no-fund
phone=${1:-${TMPDIR:-/tmp}/renrerix-phone}
data=$(mktemp -d)
stubs/Backend/node_modules/.bin/azurite-table --tableHost 127.0.0.1 --tablePort 10002 --location "$data/tables" --silent --disableTelemetry >"$data/azurite.log" 2>&1 &
azurite=$!
dotnet run --project stubs/Backend -- --urls http://127.0.0.1:5080 >"$data/backend.log" 2>&1 &
backend=$!
trap 'kill $backend $azurite 2>/dev/null || true; wait 2>/dev/null || true; rm -rf "$data"' EXIT
echo "Starting the API server (log: $data/backend.log) ..."
until curl -sf http://127.0.0.1:5080/api/status >/dev/null; do
    if ! kill -0 $backend 2>/dev/null; then
        cat "$data/backend.log"
        exit 1
    fi
    sleep 1
done
dotnet run --project stubs/Host -- --endpoint http://127.0.0.1:5080 --data "$phone"
