#!/usr/bin/env bash
# Builds the program, zips a folder made here and checks the zip and the progress it prints.
cd "$(dirname "$0")/.." && dotnet build src -v q -nologo > /dev/null || exit 1
t=$(mktemp -d); trap 'rm -rf "$t"' EXIT
mkdir -p "$t/in/sub/deep"
echo a > "$t/in/a.txt"; : > "$t/in/empty"; head -c 3000 /dev/urandom > "$t/in/sub/b.bin"; echo c > "$t/in/sub/deep/c.txt"
pass=0 fail=0
check() { if "${@:2}"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
zip() { dotnet run --no-build --project src -- "$1" "$t/$2.zip" > "$t/$2.out"; }
zip "$t/in" out
check "unzips to the same files" bash -c "unzip -q '$t/out.zip' -d '$t/x' && diff -r '$t/in' '$t/x'"
check "prints 圧縮中です and 25% to 100%" [ "$(head -1 "$t/out.out") $(grep -o '[0-9]*%' "$t/out.out" | tr '\n' ' ')" = "圧縮中です・・・ 25% 50% 75% 100% " ]
for s in / //; do zip "$t/in$s" slash
check "entry names of a folder given with a trailing $s" [ "$(unzip -Z1 "$t/slash.zip" | sort | tr '\n' ' ')" = "a.txt empty sub/b.bin sub/deep/c.txt " ]; done
echo "$pass passed, $fail failed"; [ $fail = 0 ]
