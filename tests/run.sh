#!/bin/bash
# Builds the launcher and runs its three jobs through the real exe under Mono, as a user would.
[ -n "$DISPLAY" ] || exec xvfb-run -a "$0"
cd -P "$(dirname "$0")/.." && dotnet build -nologo -v q >/dev/null || exit 1
exe=$PWD/bin/Debug/net48/RDServiceLaunchPad.exe t=$(mktemp -d) pass=0 fail=0
check() { if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
prog() { printf '#!/bin/sh\npwd -P >%s\n' "$t/$1.out" >"$t/$1.sh"; chmod +x "$t/$1.sh"; }
ran() { timeout 10 sh -c "until [ -s $t/$1.out ]; do sleep 0.1; done"; }

prog run
check 'launch in the exe folder; a missing file is swallowed' \
  '(cd /; timeout 20 mono "$exe" $t/run.sh) && ran run && [ "$(cat $t/run.out)" = "${exe%/*}" ] &&
   out=$(timeout 20 mono "$exe" $t/missing 2>&1) && [ -z "$out" ]'

for m in DLL32ERROR DLL64ERROR JARERROR; do
  prog $m
  timeout 30 mono "$exe" $t/$m.sh & pid=$!
  w=$(timeout 20 xdotool search --sync --name '^TMF20RDService$' | head -1)
  check "$m warning, then launch" '[ -n "$w" ] && sleep 1 && [ ! -e $t/$m.out ] &&
    timeout 10 xdotool windowfocus --sync $w key Return && wait $pid && ran $m'
  kill $pid 2>/dev/null
done

check 'no argument exits at once' 'out=$(timeout 20 mono "$exe" 2>&1) && [ -z "$out" ]'
rm -rf "$t"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
