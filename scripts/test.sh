#!/usr/bin/env bash
# Installs what is missing, creates the database anew, builds and starts the site, and runs all
# the tests against it.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v mono > /dev/null || ! command -v fastcgi-mono-server4 > /dev/null || ! command -v nginx > /dev/null; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light
fi
bash scripts/start.sh stop
service postgresql start
su postgres -c "dropdb --if-exists --force qlc"
bash scripts/start.sh
dotnet test tests -nologo
