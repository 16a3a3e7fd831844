#!/usr/bin/env bash
# Builds the kiosk and starts it on 127.0.0.1 with what it needs: PostgreSQL and the SQL Server
# stand-in (scripts/db.sh), the SMTP stand-in (scripts/smtp.sh, when present) and the web server
# (scripts/web.sh). Ports are settings: WEB_PORT (8080), TDS_PORT (1433), PG_PORT (5433), SMTP_PORT (2525).
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
cd "$ROOT"
dotnet build KioskoSuperNOMINA.sln
scripts/db.sh start
# The payroll database the kiosk works on (Config/BaseDatosCreadas.config); the kiosk adds its tables.
PSQL=(psql -h 127.0.0.1 -p "${PG_PORT:-5433}" -U postgres -d postgres -tAq)
[ "$("${PSQL[@]}" -c "select 1 from pg_database where datname = 'kioskosupernomina'")" = 1 ] \
  || "${PSQL[@]}" -c "create database kioskosupernomina"
[ ! -x scripts/smtp.sh ] || scripts/smtp.sh start
scripts/web.sh start
