#!/usr/bin/env bash
# Starts the server stand-in and the game; the server stops when the game ends.
set -e
cd "$(dirname "$0")"
dotnet build Game.slnx -v q -nologo
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll 5080 &
server=$!
trap 'kill $server' EXIT
sleep 1
dotnet start/bin/Debug/net10.0/Start.dll
