#!/usr/bin/env bash
# Builds once, then runs each case through ./start.sh from a fresh copy of that build.
root=$(cd "$(dirname "$0")/.." && pwd)
tmp=$(mktemp -d)
app=$tmp/app
passed=0 failed=0
check() { if "${@:2}"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }
fresh() { rm -rf "$app"; cp -r "$tmp/build" "$app"; }
run() { APP=$app timeout 120 "$root/start.sh" "$@" >/dev/null; }
wait_for() { for i in $(seq 50); do "$@" 2>/dev/null && return; sleep 0.2; done; }
answer() { timeout 60 xdotool search --sync --onlyvisible --name "Update available" windowfocus --sync key "$@"; }
dotnet build "$root/pENGuin compiler.csproj" -c Release -o "$tmp/build" >/dev/null || { echo "FAIL: build"; failed=1; }

# Job 1: pack a game
mkdir -p "$tmp/game/sounds"
echo game > "$tmp/game/X.pen"
echo a > "$tmp/game/sounds/a.wav"; echo b > "$tmp/game/sounds/b.wav"; echo c > "$tmp/game/sounds/c.txt"
fresh; run "$tmp/game/X.pen"
check "runtime copied" cmp -s "$app/X/bin/pENGuin.exe" "$root/stubs/pENGuin.exe"
check "game copied" cmp -s "$app/X/src/game.pen" "$tmp/game/X.pen"
check "only the .wav sounds" [ "$(ls "$app/X/src/sounds" | xargs)" = "a.wav b.wav" ]
check "shortcut to the runtime" grep -qF 'X\bin\pENGuin.exe' "$app/X/Game.lnk"
check "shortcut with the game" grep -qF 'X\src\game.pen' "$app/X/Game.lnk"
check "shortcut description" grep -qx "Description=Run game" "$app/X/Game.lnk"
touch "$app/X/stray"; run "$tmp/game/X.pen"
check "old folder deleted first" [ ! -e "$app/X/stray" -a -f "$app/X/Game.lnk" ]
fresh; run "$tmp/game/none.pen"
check "no file: exit 0" [ $? = 0 ]
check "no file: no folder" [ ! -e "$app/none" ]

# Job 2: update
Xvfb :77 -nolisten tcp >/dev/null 2>&1 & xvfb=$!
export DISPLAY=:77
wait_for xdotool getdisplaygeometry >/dev/null
fresh; answer Return & SERVED_VERSION=2 run; wait $!
wait_for [ -f "$app/installer.log" ]
check "yes: installer started" grep -sqx update "$app/installer.log"
check "yes: Update.exe" [ -f "$app/Update.exe" ]
check "yes: cleaned up" [ ! -e "$app/temp.zip" -a ! -e "$app/pENGuin-Installer-master" ]
fresh; answer Tab Return & SERVED_VERSION=2 run; wait $!
check "no: box asked" [ $? = 0 ]
check "no: nothing fetched" [ ! -e "$app/Update.exe" -a ! -e "$app/temp.zip" ]
kill $xvfb
rm -rf "$tmp"
echo "$passed passed, $failed failed"
[ $failed = 0 ]
