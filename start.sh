#!/usr/bin/env bash
# Builds TalnoVan and the ERP stub (stubs/ErpStub), starts the stub on 127.0.0.1:8090 (the
# ServiceAddress in sys.xml) and runs the program under Mono with the device stand-in.
# Scan by appending a line to $TALNOVAN_SCAN_FILE (default: ./scan.txt) and pressing F12.
set -e
cd "$(dirname "$0")"
dotnet build -v q -nologo src/TalnoVan.csproj
dotnet build -v q -nologo stubs/ErpStub/ErpStub.csproj
mono stubs/ErpStub/bin/Debug/net48/ErpStub.exe 8090 &
stub=$!
trap 'kill $stub' EXIT
export TALNOVAN_SCAN_FILE="${TALNOVAN_SCAN_FILE:-$PWD/scan.txt}"
: > "$TALNOVAN_SCAN_FILE"  # each run starts with no scans
MONO_IOMAP=all mono src/bin/Debug/net48/TalnoVan.exe
