#!/usr/bin/env bash
# Starts the game (example/) with the game server stand-in on loopback; reads commands from the
# standard input. The argument is the player id for the sign-in stand-in (none: the game runs
# offline). PORT sets the server's port (default 5080), PLAYERPREFS_FILE the prefs file. A server
# already listening on that port is used and left running; else one is started and stopped at the end.
set -e
cd "$(dirname "$0")"
for project in example/Example.csproj stubs/GameServer/GameServer.csproj; do
	out=$(dotnet build "$project" -nologo -v q) || { echo "$out"; exit 1; }
done
port=${PORT:-5080}
listening() { (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null; }
if ! listening; then
	dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "http://127.0.0.1:$port" &
	server=$!
	trap 'kill $server' EXIT
	for _ in $(seq 100); do listening && break; sleep 0.1; done
fi
http_proxy="http://127.0.0.1:$port" SOCIAL_USER="$1" dotnet example/bin/Debug/net10.0/Example.dll
