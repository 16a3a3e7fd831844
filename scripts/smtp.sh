#!/usr/bin/env bash
# SMTP stand-in (stubs/Smtp): starts or stops the mail server the kiosk sends through.
#   start: builds stubs/Smtp and starts it in the background on 127.0.0.1:$SMTP_PORT (2525);
#          every received message is stored as .run/mail/<timestamp>-<n>.eml
#          (log: .run/smtp.log, pid: .run/smtp.pid), then waits until the port answers.
#   stop:  stops it.   status: tells whether it is running.
# Idempotent: start when already running leaves the running process alone.
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
RUN="$ROOT/.run"
SMTP_PORT="${SMTP_PORT:-2525}"
PID_FILE="$RUN/smtp.pid"
LOG="$RUN/smtp.log"
MAIL_DIR="$RUN/mail"

port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

running() { [ -f "$PID_FILE" ] && kill -0 "$(cat "$PID_FILE")" 2>/dev/null; }

# The stand-in listening on the port when its pid file was lost (.run removed): taken back by its pid.
adopt() {
  local pid
  pid="$(ss -ltnpH "sport = :$SMTP_PORT" 2>/dev/null | grep -o 'pid=[0-9]*' | head -1 | cut -d= -f2)"
  [ -n "$pid" ] && tr '\0' ' ' <"/proc/$pid/cmdline" 2>/dev/null | grep -q "stubs/Smtp/bin/" || return 1
  mkdir -p "$RUN"; echo "$pid" >"$PID_FILE"
}

start() {
  mkdir -p "$RUN" "$MAIL_DIR"
  if running || adopt; then
    echo "SMTP stand-in already running (pid $(cat "$PID_FILE"), 127.0.0.1:$SMTP_PORT)"
    return
  fi
  if port_open "$SMTP_PORT"; then
    echo "smtp.sh: port $SMTP_PORT is taken by another program" >&2; exit 1
  fi
  dotnet build -c Release "$ROOT/stubs/Smtp" -nologo -v q >"$RUN/smtp-build.log" 2>&1 \
    || { tail -30 "$RUN/smtp-build.log" >&2; exit 1; }
  SMTP_PORT="$SMTP_PORT" SMTP_MAIL_DIR="$MAIL_DIR" \
    nohup dotnet "$ROOT/stubs/Smtp/bin/Release/net10.0/Smtp.dll" >>"$LOG" 2>&1 </dev/null &
  echo $! >"$PID_FILE"
  for _ in $(seq 1 150); do
    if port_open "$SMTP_PORT"; then
      echo "SMTP stand-in started on 127.0.0.1:$SMTP_PORT (pid $(cat "$PID_FILE"), mail in $MAIL_DIR, log $LOG)"
      return
    fi
    running || break
    sleep 0.2
  done
  echo "smtp.sh: the SMTP stand-in did not start; see $LOG" >&2
  tail -20 "$LOG" >&2
  exit 1
}

stop() {
  if running || adopt; then
    local pid; pid="$(cat "$PID_FILE")"
    kill "$pid" 2>/dev/null || true
    for _ in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
    kill -9 "$pid" 2>/dev/null || true
    echo "SMTP stand-in stopped"
  fi
  rm -f "$PID_FILE"
}

case "${1:-}" in
  start) start ;;
  stop) stop ;;
  restart) stop; start ;;
  status) if running || adopt; then echo "SMTP stand-in: running (127.0.0.1:$SMTP_PORT)"; else echo "SMTP stand-in: stopped"; fi ;;
  *) echo "usage: $0 start|stop|restart|status" >&2; exit 2 ;;
esac
