#!/usr/bin/env bash
# Starts the game-server stand-in on 127.0.0.1:5080 with its data, runs the start against it with
# the trigger given (default main_menu), then stops the server.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build stubs/GameServer -nologo -v q >/dev/null
dotnet build examples/Boot -nologo -v q >/dev/null
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll 5080 stubs/GameServer/data &
server=$!
trap 'kill $server' EXIT
until (echo > /dev/tcp/127.0.0.1/5080) 2>/dev/null; do sleep 0.2; done
dotnet examples/Boot/bin/Debug/net10.0/Boot.dll http://127.0.0.1:5080 demo-game "${1:-main_menu}"
