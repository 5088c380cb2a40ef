#!/bin/bash
# Starts the private MariaDB instance the program and the tests use (when it is not running)
# and makes sure the user and the database named in the arguments exist.
# Usage: scripts/mariadb.sh [database]   (default: raldevik)
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
DATADIR="${RALDEVIK_DATADIR:-$ROOT/.mariadb}"
PORT="${RALDEVIK_PORT:-3307}"
DB="${1:-raldevik}"
SOCK="$DATADIR/sock"
if ! mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
  if [ ! -d "$DATADIR/mysql" ]; then
    mkdir -p "$DATADIR"
    mariadb-install-db --user="$(id -un)" --datadir="$DATADIR" >/dev/null
  fi
  (setsid mariadbd --user="$(id -un)" --datadir="$DATADIR" --socket="$SOCK" --port="$PORT" \
     --bind-address=127.0.0.1 --skip-log-bin >"$DATADIR/server.log" 2>&1 &)
  for i in $(seq 1 60); do
    mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break
    sleep 0.5
  done
fi
mariadb --socket="$SOCK" -uroot <<SQL
CREATE USER IF NOT EXISTS 'raldevik'@'localhost' IDENTIFIED BY 'raldevik';
CREATE USER IF NOT EXISTS 'raldevik'@'%' IDENTIFIED BY 'raldevik';
GRANT ALL ON *.* TO 'raldevik'@'localhost';
GRANT ALL ON *.* TO 'raldevik'@'%';
CREATE DATABASE IF NOT EXISTS \`$DB\`;
SQL
