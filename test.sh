#!/usr/bin/env bash
# The one test: dwnapp syncs a scratch folder from the stand-in repository in stubs/.
set -u
cd "$(dirname "$0")"
dotnet build -nologo -v q || exit 1
P=8765 R=$PWD/stubs/repository/master T=$(mktemp -d) pass=0 fail=0
python3 -m http.server -b 127.0.0.1 -d stubs $P >/dev/null 2>&1 &
trap "kill $!; rm -rf $T" EXIT
echo mine >"$T/own.txt"
printf '\\own.txt\n\\readme.txt\n\\docs\\guide\\start.txt\n' >"$T/List.ls"
for i in {1..50}; do (: >/dev/tcp/127.0.0.1/$P) 2>/dev/null && break; sleep .2; done
out=$(cd "$T" && LANG=C.UTF-8 MONO_IOMAP=all DWNAPP_REPOSITORY=http://127.0.0.1:$P/repository/master mono "$OLDPWD/bin/Debug/net48/dwnapp.exe" 2>&1)
check() { if "$@"; then pass=$((pass+1)); else fail=$((fail+1)); echo "failed: $*"; fi; }
check grep -qxF 'Файл \own.txt в наявностi' <<<"$out"
check test "$(cat "$T/own.txt")" = mine
for f in readme.txt docs/guide/start.txt; do
  check grep -qxF "Файл \\${f//\//\\} вiдсутнiй" <<<"$out"
  check cmp "$R/$f" "$T/$f"
done
check test "$(grep -c 'Файл завантажено' <<<"$out")" = 2
[ $fail = 0 ] || echo "$out"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
