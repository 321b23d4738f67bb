#!/bin/bash
# db.sh start|stop - the suite's database for runs and tests: a private MariaDB (datadir under
# <repo>/.run/mariadb, own socket, a free TCP port on 127.0.0.1) holding database PhoenixSQL loaded
# from Database/*.sql in file-name order, and the SQL Server stand-in (stubs/SqlServer) listening on
# 127.0.0.1:$PHOENIX_SQL_PORT (default 14330) in front of it. Needs the Debian packages
# mono-complete and mariadb-server, and the dotnet SDK to build the stand-in.
# After start, .run/connection.txt holds the SqlClient connection string of the suite's login.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
ROOT=$(cd "$HERE/../.." && pwd)
RUN="$ROOT/.run"
DATA="$RUN/mariadb"
SOCK="$RUN/mariadb.sock"
PORT="${PHOENIX_SQL_PORT:-14330}"
# The suite's login, here only; db.sh writes it into .run/connection.txt.
DB_NAME=PhoenixSQL
DB_USER=phoenix
DB_PASS='Phoenix#2024'
ME=$(id -un)

stop() {
    for f in "$RUN/sqlserver.pid" "$RUN/mariadb.pid"; do
        if [ -f "$f" ]; then
            pid=$(cat "$f")
            kill "$pid" 2>/dev/null || true
            for _ in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
            rm -f "$f"
        fi
    done
}

free_port() {
    local p
    for p in $(seq 33061 33200); do
        if ! (echo > "/dev/tcp/127.0.0.1/$p") 2>/dev/null; then echo "$p"; return; fi
    done
    return 1
}

start() {
    stop
    mkdir -p "$RUN"
    rm -rf "$DATA"
    mariadb-install-db --no-defaults --user="$ME" --datadir="$DATA" --auth-root-authentication-method=socket \
        > "$RUN/mariadb-install.log" 2>&1
    MPORT=$(free_port)
    mariadbd --no-defaults --user="$ME" --datadir="$DATA" --socket="$SOCK" --port="$MPORT" \
        --bind-address=127.0.0.1 --pid-file="$RUN/mariadb.pid" --log-error="$RUN/mariadb.err" \
        --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --lower-case-table-names=1 \
        --skip-log-bin > /dev/null 2>&1 &
    for _ in $(seq 1 100); do
        mariadb-admin --no-defaults --socket="$SOCK" -uroot ping > /dev/null 2>&1 && break
        sleep 0.3
    done
    mariadb-admin --no-defaults --socket="$SOCK" -uroot ping > /dev/null
    mariadb --no-defaults --socket="$SOCK" -uroot <<SQL
CREATE DATABASE $DB_NAME;
CREATE USER '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASS';
CREATE USER '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASS';
GRANT ALL PRIVILEGES ON $DB_NAME.* TO '$DB_USER'@'127.0.0.1';
GRANT ALL PRIVILEGES ON $DB_NAME.* TO '$DB_USER'@'localhost';
SQL
    for f in "$ROOT"/Database/*.sql; do
        [ -e "$f" ] || continue
        mariadb --no-defaults --socket="$SOCK" -uroot "$DB_NAME" < "$f"
    done
    dotnet build "$HERE/SqlServer.csproj" -nologo -v q -o "$RUN/sqlserver" > "$RUN/sqlserver-build.log" 2>&1 \
        || { cat "$RUN/sqlserver-build.log"; exit 1; }
    nohup mono "$RUN/sqlserver/SqlServer.exe" Port="$PORT" MariaDbHost=127.0.0.1 MariaDbPort="$MPORT" \
        > "$RUN/sqlserver.log" 2>&1 &
    echo $! > "$RUN/sqlserver.pid"
    for _ in $(seq 1 100); do
        (echo > "/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break
        sleep 0.2
    done
    (echo > "/dev/tcp/127.0.0.1/$PORT") 2>/dev/null || { cat "$RUN/sqlserver.log"; exit 1; }
    echo "Data Source=127.0.0.1,$PORT;Initial Catalog=$DB_NAME;User ID=$DB_USER;Password=$DB_PASS" > "$RUN/connection.txt"
    echo "PhoenixSQL database on 127.0.0.1,$PORT (MariaDB on 127.0.0.1:$MPORT)"
}

case "$1" in
    start) start ;;
    stop) stop ;;
    *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
