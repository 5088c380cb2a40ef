#!/bin/bash
# Starts RaldeVik: the private MariaDB instance (when it is not running), the database from
# db/schema.sql and db/sample.sql (when it is empty), then RaldeVik.exe under Mono
# (under Xvfb when there is no display).
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
cd "$ROOT"
DATADIR="${RALDEVIK_DATADIR:-$ROOT/.mariadb}"
bash scripts/mariadb.sh raldevik
TABLES=$(mariadb --socket="$DATADIR/sock" -uroot -N -e "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = 'raldevik'")
if [ "$TABLES" = "0" ]; then
  mariadb --socket="$DATADIR/sock" -uroot raldevik < db/schema.sql
  mariadb --socket="$DATADIR/sock" -uroot raldevik < db/sample.sql
fi
dotnet build src/RaldeVik.csproj -nologo -v q
cd src/bin/Debug/net48
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a mono RaldeVik.exe
fi
exec mono RaldeVik.exe
