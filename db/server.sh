#!/usr/bin/env bash
# zenrara's own MariaDB server on loopback (Debian's mariadb-server; no systemd).
#
#   bash db/server.sh [start]   start it if it is not running, create database and user,
#                               load db/schema.sql when the database is new (data is kept
#                               across restarts; it is reloaded only when schema.sql changed)
#   bash db/server.sh stop      stop the server this script started (its pid file)
#   bash db/server.sh reset     drop the database and load db/schema.sql again
#   bash db/server.sh status    tell whether it runs
#
# Environment: ZENRARA_DB_DIR  data folder   (default /tmp/zenrara-mariadb)
#              ZENRARA_DB_PORT TCP port      (default 3307, bound to 127.0.0.1)
# The program connects with:
#   Server=127.0.0.1;Port=3307;Database=zenrara;User ID=zenrara;Password=zenrara;CharSet=utf8mb4;...
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
SCHEMA="$HERE/schema.sql"
DATA_DIR="${ZENRARA_DB_DIR:-/tmp/zenrara-mariadb}"
PORT="${ZENRARA_DB_PORT:-3307}"
DB_NAME=zenrara
DB_USER=zenrara
DB_PASS=zenrara

mkdir -p "$DATA_DIR"
DATA_DIR="$(cd "$DATA_DIR" && pwd)"
CNF="$DATA_DIR/zenrara-my.cnf"
SOCK="$DATA_DIR/mariadb.sock"
# a Unix socket path must stay under ~107 bytes: a deep data folder gets its socket in /tmp
if [ "${#SOCK}" -gt 100 ]; then
    SOCK="/tmp/zenrara-mariadb-$(printf %s "$DATA_DIR" | sha256sum | cut -c1-12).sock"
fi
PID_FILE="$DATA_DIR/mariadb.pid"
LOG="$DATA_DIR/mariadb.err"

MARIADBD=/usr/sbin/mariadbd
[ -x "$MARIADBD" ] || MARIADBD="$(command -v mariadbd || command -v mysqld || true)"
INSTALL_DB="$(command -v mariadb-install-db || command -v mysql_install_db || true)"
CLIENT="$(command -v mariadb || command -v mysql || true)"
ADMIN="$(command -v mariadb-admin || command -v mysqladmin || true)"

die() { echo "db/server.sh: $*" >&2; exit 1; }

check_tools() {
    [ -n "$MARIADBD" ] && [ -x "$MARIADBD" ] || die "mariadbd not found (apt-get install mariadb-server)"
    [ -n "$INSTALL_DB" ] || die "mariadb-install-db not found (apt-get install mariadb-server)"
    [ -n "$CLIENT" ] || die "mariadb client not found (apt-get install mariadb-client)"
    [ -n "$ADMIN" ] || die "mariadb-admin not found (apt-get install mariadb-client)"
}

write_cnf() {
    local user_line=""
    if [ "$(id -u)" = "0" ]; then user_line="user=root"; fi
    cat > "$CNF" <<EOF
# written by db/server.sh: zenrara's server, used only with --defaults-file
[mysqld]
$user_line
datadir=$DATA_DIR
socket=$SOCK
pid-file=$PID_FILE
log-error=$LOG
port=$PORT
bind-address=127.0.0.1
skip-networking=0
skip-name-resolve
lower_case_table_names=1
sql_mode=""
character-set-server=utf8mb4
collation-server=utf8mb4_general_ci
default-time-zone=SYSTEM
skip-log-bin
innodb_buffer_pool_size=64M
innodb_log_file_size=32M
innodb_flush_log_at_trx_commit=2
max_connections=200
[client]
socket=$SOCK
default-character-set=utf8mb4
EOF
}

# pid of the server started from this data folder, when it runs; empty otherwise
server_pid() {
    local pid
    [ -f "$PID_FILE" ] || return 0
    pid="$(tr -dc '0-9' < "$PID_FILE" || true)"
    [ -n "$pid" ] || return 0
    if kill -0 "$pid" 2>/dev/null && tr '\0' ' ' < "/proc/$pid/cmdline" 2>/dev/null | grep -q -- "$CNF"; then
        echo "$pid"
    fi
}

answers() {
    "$ADMIN" --defaults-file="$CNF" --protocol=socket -uroot --connect-timeout=2 ping >/dev/null 2>&1
}

sql_root() {
    "$CLIENT" --defaults-file="$CNF" --protocol=socket -uroot --batch --skip-column-names "$@"
}

init_data_dir() {
    if [ -d "$DATA_DIR/mysql" ]; then return 0; fi
    echo "db/server.sh: creating data folder $DATA_DIR"
    local args=(--defaults-file="$CNF" --datadir="$DATA_DIR" --auth-root-authentication-method=socket
                --auth-root-socket-user="$(id -un)" --skip-test-db)
    if [ "$(id -u)" = "0" ]; then args+=(--user=root); fi
    if ! "$INSTALL_DB" "${args[@]}" > "$DATA_DIR/install-db.log" 2>&1; then
        cat "$DATA_DIR/install-db.log" >&2
        rm -rf "$DATA_DIR/mysql"
        die "mariadb-install-db failed"
    fi
}

start_server() {
    local started=""
    if [ -n "$(server_pid)" ]; then
        if answers; then return 0; fi
    else
        rm -f "$PID_FILE"
        [ -S "$SOCK" ] && rm -f "$SOCK"
        echo "db/server.sh: starting mariadbd on 127.0.0.1:$PORT (data $DATA_DIR)"
        # setsid + nohup: the server outlives this script and its terminal
        setsid nohup "$MARIADBD" --defaults-file="$CNF" </dev/null >>"$DATA_DIR/mariadbd.out" 2>&1 &
        started=$!
    fi
    local i
    for i in $(seq 1 120); do
        if answers; then return 0; fi
        if [ -z "$(server_pid)" ] && { [ -z "$started" ] || ! kill -0 "$started" 2>/dev/null; }; then
            tail -n 30 "$LOG" >&2 2>/dev/null || true
            die "mariadbd did not start (log: $LOG)"
        fi
        sleep 0.5
    done
    tail -n 30 "$LOG" >&2 2>/dev/null || true
    die "mariadbd does not answer after 60 s (log: $LOG)"
}

ensure_user() {
    sql_root <<EOF
CREATE USER IF NOT EXISTS '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASS';
CREATE USER IF NOT EXISTS '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASS';
ALTER USER '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASS';
ALTER USER '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASS';
GRANT ALL PRIVILEGES ON \`$DB_NAME\`.* TO '$DB_USER'@'127.0.0.1';
GRANT ALL PRIVILEGES ON \`$DB_NAME\`.* TO '$DB_USER'@'localhost';
FLUSH PRIVILEGES;
EOF
}

# "current" when db/schema.sql was loaded as it is now (its checksum is kept in lt_schema_info,
# the table schema.sql creates last), "changed" when another version was loaded, else "missing"
schema_sum() {
    sha256sum "$SCHEMA" | cut -c1-64
}

schema_state() {
    local n sum
    n="$(sql_root -e "SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA='$DB_NAME' AND TABLE_NAME='lt_schema_info'")"
    if [ "$n" != "1" ]; then echo missing; return 0; fi
    sum="$(sql_root -e "SELECT IFNULL(MAX(Lchecksum),'') FROM \`$DB_NAME\`.lt_schema_info" 2>/dev/null || true)"
    if [ "$sum" = "$(schema_sum)" ]; then echo current; else echo changed; fi
}

load_schema() {
    [ -f "$SCHEMA" ] || die "missing $SCHEMA"
    echo "db/server.sh: loading $SCHEMA into database $DB_NAME"
    sql_root -e "DROP DATABASE IF EXISTS \`$DB_NAME\`; CREATE DATABASE \`$DB_NAME\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;"
    if ! sql_root --default-character-set=utf8mb4 "$DB_NAME" < "$SCHEMA"; then
        sql_root -e "DROP DATABASE IF EXISTS \`$DB_NAME\`" || true
        die "loading $SCHEMA failed; database dropped"
    fi
    sql_root -e "UPDATE \`$DB_NAME\`.lt_schema_info SET Lchecksum = '$(schema_sum)'"
}

cmd_start() {
    check_tools
    write_cnf
    init_data_dir
    start_server
    case "$(schema_state)" in
        current) ;;
        missing) load_schema ;;
        changed) echo "db/server.sh: db/schema.sql changed since it was loaded: reloading (old data dropped)"
                 load_schema ;;
    esac
    ensure_user
    echo "db/server.sh: ready: Server=127.0.0.1;Port=$PORT;Database=$DB_NAME;User ID=$DB_USER;Password=$DB_PASS"
}

cmd_stop() {
    local pid i
    pid="$(server_pid)"
    if [ -z "$pid" ]; then
        echo "db/server.sh: not running (data $DATA_DIR)"
        return 0
    fi
    kill -TERM "$pid"
    for i in $(seq 1 120); do
        if ! kill -0 "$pid" 2>/dev/null; then
            echo "db/server.sh: stopped (pid $pid)"
            return 0
        fi
        sleep 0.5
    done
    die "mariadbd (pid $pid) did not stop within 60 s"
}

cmd_reset() {
    check_tools
    write_cnf
    init_data_dir
    start_server
    load_schema
    ensure_user
    echo "db/server.sh: database $DB_NAME reloaded"
}

cmd_status() {
    local pid
    pid="$(server_pid)"
    if [ -n "$pid" ]; then
        echo "db/server.sh: running (pid $pid, 127.0.0.1:$PORT, data $DATA_DIR)"
    else
        echo "db/server.sh: not running (data $DATA_DIR)"
        return 1
    fi
}

case "${1:-start}" in
    start) cmd_start ;;
    stop) cmd_stop ;;
    reset) cmd_reset ;;
    status) cmd_status ;;
    *) die "usage: bash db/server.sh [start|stop|reset|status]" ;;
esac
