#!/usr/bin/env bash
# Builds the solution and runs every test under Mono on a virtual display. The console runner
# starts from the test output folder, so Application.StartupPath holds idevsutil.exe there. The
# tests run in a fresh home folder (the program's settings and sync folders go there) and start
# the web API stand-in on 127.0.0.1:443, so nothing else may listen there.
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build RenveNex.slnx -nologo -v q
out=tests/RenveNex.Tests/bin/Debug/net48
export MONO_IOMAP=all
log=$(mktemp)
set +e
HOME=$(mktemp -d) xvfb-run -a mono "$out/xunit.console.exe" "$out/RenveNex.Tests.dll" -noshadow 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
set -e
line=$(grep -E "Total: [0-9]+" "$log" | tail -1)
number() { sed -nE "s/.*$1: ([0-9]+).*/\1/p" <<<"$line"; }
total=$(number Total); failed=$(number Failed); errors=$(number Errors); skipped=$(number Skipped)
echo "tests: $(( ${total:-0} - ${failed:-0} - ${skipped:-0} )) passed, $(( ${failed:-0} + ${errors:-0} )) failed, ${skipped:-0} skipped"
exit $rc
