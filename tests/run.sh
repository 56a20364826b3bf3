#!/usr/bin/env bash
# Builds the solution and runs every test under Mono on a virtual display. The console runner
# starts from the test output folder, so Application.StartupPath holds idevsutil.exe there.
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build RenveNex.slnx -nologo -v q
out=tests/RenveNex.Tests/bin/Debug/net48
export MONO_IOMAP=all
set +e
xvfb-run -a mono "$out/xunit.console.exe" "$out/RenveNex.Tests.dll" -noshadow 2>&1 | tee /tmp/renvenex-tests.log
rc=${PIPESTATUS[0]}
set -e
line=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" /tmp/renvenex-tests.log | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "tests: $((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit $rc
