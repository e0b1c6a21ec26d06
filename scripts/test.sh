#!/usr/bin/env bash
# Creates the database anew, installs what is missing, builds and starts the site
# (scripts/start.sh), and runs all the tests against it.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/start.sh stop
pgrep -x postgres > /dev/null || rm -f /var/run/postgresql/.s.PGSQL.*.lock
service postgresql start
su postgres -c "dropdb --if-exists --force qlc"
bash scripts/start.sh
dotnet test tests -nologo
