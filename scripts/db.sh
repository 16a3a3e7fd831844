#!/usr/bin/env bash
# SQL Server stand-in: starts or stops the database the kiosk talks to.
#   start: creates on first use and starts a private PostgreSQL 15 cluster under .run/pg
#          (127.0.0.1:$PG_PORT, trust auth), builds stubs/SqlServer and starts that TDS endpoint
#          in the background on 127.0.0.1:$TDS_PORT (log: .run/sqlserver.log), then waits for it.
#   stop:  stops both.   status: tells whether each is running.
# Idempotent: start when already running leaves the running processes alone.
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
RUN="$ROOT/.run"
PGDATA="$RUN/pg"
PG_PORT="${PG_PORT:-5433}"
TDS_PORT="${TDS_PORT:-1433}"
TDS_PID="$RUN/sqlserver.pid"
TDS_LOG="$RUN/sqlserver.log"
PG_LOG="$RUN/postgresql.log"
# A clone in a folder the postgres user cannot enter (e.g. under /root) keeps the cluster in /var/tmp.
if [ "$(id -u)" = 0 ] && ! runuser -u postgres -- test -x "$ROOT"; then
  PGDATA=/var/tmp/kioskosupernomina-pg
  PG_LOG=/var/tmp/kioskosupernomina-pg.log
fi

pg_bin() {
  if [ -n "${PGBIN:-}" ]; then echo "$PGBIN"; return; fi
  if [ -x /usr/lib/postgresql/15/bin/pg_ctl ]; then echo /usr/lib/postgresql/15/bin; return; fi
  local d
  d="$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)"
  [ -n "$d" ] || { echo "db.sh: PostgreSQL is not installed (apt-get install postgresql)" >&2; exit 1; }
  echo "$d"
}
PGBIN="$(pg_bin)"

# root may not run postgres: run its tools as the postgres OS user.
as_pg() {
  if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi
}

port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

pg_running() { [ -f "$PGDATA/PG_VERSION" ] && as_pg "$PGBIN/pg_ctl" -D "$PGDATA" status >/dev/null 2>&1; }

tds_running() { [ -f "$TDS_PID" ] && grep -qs SqlServer.dll "/proc/$(cat "$TDS_PID")/cmdline"; }

start_pg() {
  mkdir -p "$RUN"
  if [ ! -f "$PGDATA/PG_VERSION" ]; then
    rm -rf "$PGDATA"
    mkdir -p "$PGDATA"
    [ "$(id -u)" = 0 ] && chown postgres: "$PGDATA"
    chmod 700 "$PGDATA"
    as_pg test -w "$PGDATA" || { echo "db.sh: the postgres user cannot reach $PGDATA (check the folders' permissions)" >&2; exit 1; }
    # ICU ordering sorts names the way a person expects (not byte order), as SQL Server's collation does.
    if ! as_pg "$PGBIN/initdb" -D "$PGDATA" -U postgres --auth=trust -E UTF8 --locale=C.UTF-8 \
           --locale-provider=icu --icu-locale=und >"$RUN/initdb.log" 2>&1; then
      rm -rf "$PGDATA"/*
      as_pg "$PGBIN/initdb" -D "$PGDATA" -U postgres --auth=trust -E UTF8 --locale=C.UTF-8 >"$RUN/initdb.log" 2>&1 \
        || { cat "$RUN/initdb.log" >&2; exit 1; }
    fi
  fi
  [ "$(id -u)" = 0 ] && chown postgres: "$PGDATA"
  if pg_running; then
    echo "PostgreSQL already running ($PGDATA)"
    return
  fi
  touch "$PG_LOG"; [ "$(id -u)" = 0 ] && chown postgres: "$PG_LOG"
  as_pg "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PG_LOG" -w -t 60 start \
    -o "-c listen_addresses=127.0.0.1 -p $PG_PORT -c unix_socket_directories='$PGDATA' -c max_connections=300 -c synchronous_commit=off" >/dev/null \
    || { tail -20 "$PG_LOG" >&2; exit 1; }
  echo "PostgreSQL started on 127.0.0.1:$PG_PORT ($PGDATA)"
}

start_tds() {
  if tds_running; then
    echo "SQL Server stand-in already running (pid $(cat "$TDS_PID"), 127.0.0.1:$TDS_PORT)"
    return
  fi
  if port_open "$TDS_PORT"; then
    echo "db.sh: port $TDS_PORT is taken by another program" >&2; exit 1
  fi
  dotnet build -c Release "$ROOT/stubs/SqlServer" -nologo -v q >"$RUN/sqlserver-build.log" 2>&1 \
    || { tail -30 "$RUN/sqlserver-build.log" >&2; exit 1; }
  local dll="$ROOT/stubs/SqlServer/bin/Release/net10.0/SqlServer.dll"
  TDS_PORT="$TDS_PORT" PG_HOST=127.0.0.1 PG_PORT="$PG_PORT" PG_USER=postgres \
    nohup dotnet "$dll" >>"$TDS_LOG" 2>&1 </dev/null &
  echo $! >"$TDS_PID"
  for _ in $(seq 1 150); do
    if port_open "$TDS_PORT"; then
      echo "SQL Server stand-in started on 127.0.0.1:$TDS_PORT (pid $(cat "$TDS_PID"), log $TDS_LOG)"
      return
    fi
    tds_running || break
    sleep 0.2
  done
  echo "db.sh: the SQL Server stand-in did not start; see $TDS_LOG" >&2
  tail -20 "$TDS_LOG" >&2
  exit 1
}

stop_tds() {
  if tds_running; then
    local pid; pid="$(cat "$TDS_PID")"
    kill "$pid" 2>/dev/null || true
    for _ in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
    kill -9 "$pid" 2>/dev/null || true
    echo "SQL Server stand-in stopped"
  fi
  rm -f "$TDS_PID"
}

stop_pg() {
  if pg_running; then
    as_pg "$PGBIN/pg_ctl" -D "$PGDATA" -m fast -w stop >/dev/null
    echo "PostgreSQL stopped"
  fi
}

case "${1:-}" in
  start) start_pg; start_tds ;;
  stop) stop_tds; stop_pg ;;
  restart) stop_tds; stop_pg; start_pg; start_tds ;;
  status)
    if pg_running; then echo "PostgreSQL: running (127.0.0.1:$PG_PORT)"; else echo "PostgreSQL: stopped"; fi
    if tds_running; then echo "SQL Server stand-in: running (127.0.0.1:$TDS_PORT)"; else echo "SQL Server stand-in: stopped"; fi ;;
  *) echo "usage: $0 start|stop|restart|status" >&2; exit 2 ;;
esac
