#!/usr/bin/env bash
# Starts the kiosk (scripts/start.sh) and runs every test against it.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
cd "$ROOT"
scripts/start.sh
dotnet test tests/KioskoSuperNOMINA.Tests/KioskoSuperNOMINA.Tests.csproj
