#!/bin/bash
# Builds, runs uninst.exe as the README starts it, and checks what it did.
cd "$(dirname "$0")/.." && dotnet build -nologo -v q >/dev/null || exit 1
cp stubs/msiexec /msiexec.exe
T=$(mktemp -d); A="$T/图联阅读"; pass=0; fail=0
check() { if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
run() {
  rm -f "$T/log"; APPDATA=$T MSIEXEC_LOG=$T/log MONO_IOMAP=all mono bin/Debug/net48/uninst.exe; rc=$?
  for i in 1 2 3 4 5 6 7 8 9 10; do [ -s "$T/log" ] && break; sleep 0.5; done
}
mkdir -p "$A/sub.jpg"
for f in data.db3 a.jpg b.PDF c.log d.dat e.txt sub.jpg/f.jpg; do echo x >"$A/$f"; done
chmod 444 "$A"/data.db3 "$A"/?.*
run
check "deletes data.db3 and top-level .jpg .pdf .log .dat only" '[ "$(cd "$A" && echo *)" = "e.txt sub.jpg" ] && [ -f "$A/sub.jpg/f.jpg" ]'
check "starts msiexec /X with the product code" 'grep -qx "msiexec /X {D6B3FFC6-C32F-4BF1-A7B8-B33FB01D6610}" "$T/log"'
rm -rf "$A"; run
check "no application folder: exits 0, still starts msiexec" '[ $rc = 0 ] && grep -q "/X {" "$T/log"'
echo "$pass passed, $fail failed"; [ $fail = 0 ]
