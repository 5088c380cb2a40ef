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
xvfb-run -a mono "$RUNNER" tests/RaldeVik.Tests/bin/Debug/net48/RaldeVik.Tests.dll -parallel none "$@"
