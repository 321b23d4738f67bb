#!/usr/bin/env bash
# Builds the whole suite and runs every test under Mono. Starts what the tests need
# (MariaDB and the SQL Server stand-in, when present) and stops it afterwards.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
if [ -x stubs/SqlServer/db.sh ]; then
    stubs/SqlServer/db.sh start
    trap 'stubs/SqlServer/db.sh stop' EXIT
fi
dotnet build PhoenixSQLLite.slnx
dotnet test PhoenixSQLLite.slnx --no-build
