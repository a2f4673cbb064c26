#!/usr/bin/env bash
# Start command: ./start.sh [game.pen]. Builds into app/ (or $APP) when needed, lays the runtime stand-in
# beside the exe, points UpdateServer at the stand-in server on 127.0.0.1:$PORT and runs the program.
set -e
root=$(cd "$(dirname "$0")" && pwd)
APP=${APP:-$root/app}
PORT=${PORT:-8765}
exe="$APP/pENGuin compiler.exe"
[ -f "$exe" ] || dotnet build "$root/pENGuin compiler.csproj" -c Release -o "$APP" >&2
cp "$root/stubs/pENGuin.exe" "$APP/"
sed -i "s|\"UpdateServer\" value=\"[^\"]*\"|\"UpdateServer\" value=\"http://127.0.0.1:$PORT/\"|" "$exe.config"
"$root/stubs/update-server.sh" "${SERVED_VERSION:-$(cat "$root/version.txt")}" "$PORT" >/dev/null 2>&1 &
server=$!
trap 'kill $server' EXIT
until python3 -c "import urllib.request; urllib.request.urlopen('http://127.0.0.1:$PORT/')" 2>/dev/null; do
  kill -0 $server
  sleep 0.2
done
MONO_IOMAP=all mono "$exe" "$@"
