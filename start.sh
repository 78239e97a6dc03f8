#!/usr/bin/env bash
# Starts the catalogue as a user runs it: builds it, puts the first-run Orders.xml in place
# when it is missing, starts the stand-ins of stubs/, then runs the program under Mono.
set -e
cd "$(dirname "$0")"
dotnet build src -v q -nologo >/dev/null
data="/usr/share/BRARIMEX Ltd/Harbour Motor Catalogue"
mkdir -p "$data"
[ -f "$data/Orders.xml" ] || cp src/Orders.xml "$data/Orders.xml"
bash stubs/start.sh
MONO_IOMAP=all mono src/bin/Debug/net48/Catalogue.exe
