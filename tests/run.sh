#!/bin/bash
# Builds the program and the tests, starts the private MariaDB instance and runs every test
# under Xvfb (the tests open the program's forms).
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
cd "$ROOT"
bash scripts/mariadb.sh "${RALDEVIK_TEST_DB:-raldevik_test}"
dotnet build tests/RaldeVik.Tests/RaldeVik.Tests.csproj -c Debug -nologo -v q
RUNNER="$(ls -d ${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)"
export MONO_IOMAP=all
LOG="$(mktemp)"
set +e
xvfb-run -a mono "$RUNNER" tests/RaldeVik.Tests/bin/Debug/net48/RaldeVik.Tests.dll -parallel none "$@" 2>&1 | tee "$LOG"
RC=${PIPESTATUS[0]}
set -e
# The plain closing line: passed and failed counts from the runner's summary.
sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/p' "$LOG" | tail -1 |
  while read -r total errors failed skipped; do
    echo "tests: $((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
  done
rm -f "$LOG"
exit $RC
