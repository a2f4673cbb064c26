#!/usr/bin/env bash
# Stand-in for the pENGuin update server: ./update-server.sh VERSION PORT serves pENGuin/version.txt
# (VERSION) and pENGuin-Installer/master.zip (stubs/Installer.cs built by mcs) on 127.0.0.1:PORT.
set -e
dir=$(mktemp -d)
mkdir -p "$dir/pENGuin" "$dir/pENGuin-Installer/pENGuin-Installer-master"
echo "$1" > "$dir/pENGuin/version.txt"
cd "$dir/pENGuin-Installer"
mcs -out:"pENGuin-Installer-master/pENGuin Installer.exe" "$(dirname "$0")/Installer.cs" >&2
python3 -m zipfile -c master.zip pENGuin-Installer-master
cd "$dir"
exec python3 -m http.server "$2" --bind 127.0.0.1
