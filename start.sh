#!/usr/bin/env bash
# Starts the program: table storage (azurite) and the API server stand-in on loopback; both stop
# when this script ends.
set -euo pipefail
cd "$(dirname "$0")"
[ -d stubs/Backend/node_modules ] || npm ci --prefix stubs/Backend --no-audit --no-fund
data=$(mktemp -d)
stubs/Backend/node_modules/.bin/azurite-table --tableHost 127.0.0.1 --tablePort 10002 --location "$data/tables" --silent --disableTelemetry &
azurite=$!
dotnet run --project stubs/Backend -- --urls http://127.0.0.1:5080 &
backend=$!
trap 'kill $backend $azurite 2>/dev/null || true; rm -rf "$data"' EXIT
wait $backend
