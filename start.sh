#!/usr/bin/env bash
# Starts PelveRix: builds it, starts the SQL Server stand-in (stubs/SqlServer) on the port of the
# settings file, then the program, which reads the scanner's reads as lines on standard input.
# With --no-server the stand-in is not started, so the program opens its setup screen.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/PelveRix.Tests.csproj -nologo -v q >&2
if [ "${1:-}" != "--no-server" ]; then
    mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe &
    trap 'kill $!' EXIT
    sleep 2
fi
if [ -n "${DISPLAY:-}" ]; then
    mono PelveRix/bin/Debug/net48/PelveRix.exe
else
    xvfb-run -a -s "-screen 0 240x320x24" mono PelveRix/bin/Debug/net48/PelveRix.exe
fi
