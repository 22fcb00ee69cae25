#!/usr/bin/env bash
# SQL Server stand-in on PostgreSQL: starts and stops the throwaway PostgreSQL server that stands in for SQL Server.
#
#   eval "$(stubs/SqlServer/pg.sh start)"   # initdb in a temp folder, start on 127.0.0.1:$PORT, create the databases,
#                                           # load tsql_compat.sql and db/*.sql; prints `export SQLSERVER_STANDIN_PG=...`
#   stubs/SqlServer/pg.sh stop              # stop that server by its pid and remove its folder
#
# PORT is $SQLSERVER_STANDIN_PORT (default 54329). Works as root (initdb runs as the postgres user) or as a plain user.
set -euo pipefail

here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
root=$(cd "$here/../.." && pwd)
port=${SQLSERVER_STANDIN_PORT:-54329}
state=${TMPDIR:-/tmp}/sqlserver-standin-$port.dir
databases="easybuilddev easybuildclientdev easybuilddevdocument"

bindir=$(dirname "$(command -v initdb || ls /usr/lib/postgresql/*/bin/initdb | sort -V | tail -n1)")
as_owner() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
psql_db() { PGOPTIONS="-c client_min_messages=warning" psql -X -q -h 127.0.0.1 -p "$port" -U postgres -v ON_ERROR_STOP=1 -d "$@"; }

stop() {
  [ -f "$state" ] || return 0
  local dir; dir=$(cat "$state")
  if [ -f "$dir/data/postmaster.pid" ]; then
    local pid; pid=$(head -n1 "$dir/data/postmaster.pid")
    kill -INT "$pid" 2>/dev/null || true
    for _ in $(seq 100); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
  fi
  rm -rf "$dir" "$state"
}

start() {
  stop
  local dir; dir=$(mktemp -d)
  if [ "$(id -u)" = 0 ]; then chown postgres: "$dir"; fi
  echo "$dir" > "$state"
  trap stop ERR
  as_owner "$bindir/initdb" -D "$dir/data" -U postgres --auth=trust -E UTF8 --no-locale --no-sync >"$dir/initdb.log"
  as_owner "$bindir/pg_ctl" -D "$dir/data" -l "$dir/server.log" -w start \
    -o "-c listen_addresses=127.0.0.1 -p $port -k $dir -c fsync=off -c synchronous_commit=off -c full_page_writes=off" >/dev/null
  # "master" (EF's existence check) is served by the postgres database, so it gets the compat script too.
  psql_db postgres -f "$here/tsql_compat.sql" >/dev/null
  for db in $databases; do
    psql_db postgres -c "CREATE DATABASE $db"
    psql_db "$db" -f "$here/tsql_compat.sql" >/dev/null
    for f in "$root"/db/*.sql; do
      if [ -e "$f" ]; then psql_db "$db" -f "$f" >/dev/null; fi
    done
  done
  echo "export SQLSERVER_STANDIN_PG=127.0.0.1:$port"
}

case "${1:-}" in
  start) start ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
