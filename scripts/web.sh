#!/usr/bin/env bash
# Starts or stops the kiosk web server: Mono's FastCGI server for ASP.NET behind nginx, both on
# 127.0.0.1 (ports: WEB_PORT for nginx, default 8080; FCGI_PORT for Mono, default 9000).
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
RUN="$ROOT/.run"
WEBROOT="$ROOT/KioskoSuperNOMINA.Web/src"
WEB_PORT=${WEB_PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
mkdir -p "$RUN"

stop() {
  [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
  [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
  # Also servers whose pid files were lost.
  pkill -f "nginx -c $RUN/nginx.conf" 2>/dev/null || true
  pkill -f "fastcgi-mono-server4.exe /applications=/:$WEBROOT" 2>/dev/null || true
  rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
  sleep 1
}

start() {
  stop
  mkdir -p "$WEBROOT/SesionesActivas" "$WEBROOT/Logs"
  cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 256; }
http {
  access_log $RUN/nginx-access.log;
  client_max_body_size 100m;
  client_body_temp_path $RUN/nginx-body;
  fastcgi_temp_path $RUN/nginx-fastcgi;
  proxy_temp_path $RUN/nginx-proxy;
  uwsgi_temp_path $RUN/nginx-uwsgi;
  scgi_temp_path $RUN/nginx-scgi;
  server {
    listen 127.0.0.1:$WEB_PORT;
    root $WEBROOT;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_read_timeout 600;
    }
  }
}
CONF
  MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$WEBROOT" /socket=tcp:127.0.0.1:"$FCGI_PORT" \
    > "$RUN/fastcgi.log" 2>&1 &
  echo $! > "$RUN/fastcgi.pid"
  nginx -c "$RUN/nginx.conf"
  for i in $(seq 1 120); do
    if curl -sf -o /dev/null "http://127.0.0.1:$WEB_PORT/Home/VerificaDemo"; then echo "web: http://127.0.0.1:$WEB_PORT/"; return 0; fi
    sleep 1
  done
  echo "web server did not answer; see $RUN/fastcgi.log" >&2; return 1
}

case "${1:-start}" in
  start) start ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
