#!/usr/bin/env bash
# Installs what the kiosk needs on Debian 12: Mono with ASP.NET MVC 3, its FastCGI server, nginx and
# PostgreSQL (Debian), the programs the tests and scripts start (pdftotext, ss, pkill), then the NuGet
# packages of the solution. The .NET SDK must already be on PATH.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
SUDO=""; [ "$(id -u)" = 0 ] || SUDO=sudo
$SUDO apt-get update
DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y --no-install-recommends \
  mono-complete libmono-system-web-mvc3.0-cil mono-fastcgi-server4 nginx postgresql curl ca-certificates \
  poppler-utils iproute2 procps
cd "$ROOT"
dotnet restore KioskoSuperNOMINA.sln
dotnet restore stubs/SqlServer/SqlServer.csproj
