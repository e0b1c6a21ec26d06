#!/usr/bin/env bash
# Starts the site at http://127.0.0.1:8080/QLC/: installs what is missing (mono, its FastCGI
# server, nginx), then PostgreSQL, the database qlc when absent
# (src/App_Data/schema.sql), the build, mono's FastCGI server and nginx.
# "bash scripts/start.sh stop" stops the site.
set -euo pipefail
cd "$(dirname "$0")/.."
root=$PWD
run=/tmp/qlc-site
mkdir -p $run
if [ -f $run/nginx.pid ]; then nginx -p $run/ -c $root/scripts/nginx.conf -s stop || true; fi
if [ -f $run/mono.pid ]; then kill "$(cat $run/mono.pid)" 2>/dev/null || true; rm -f $run/mono.pid; fi
[ "${1:-}" = stop ] && exit 0

if ! command -v mono > /dev/null || ! command -v fastcgi-mono-server4 > /dev/null || ! command -v nginx > /dev/null; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light
fi
# A lock file left by a PostgreSQL that no longer runs stops it from starting when its pid is reused.
pgrep -x postgres > /dev/null || rm -f /var/run/postgresql/.s.PGSQL.*.lock
service postgresql start
if [ -z "$(su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname = 'qlc'\"")" ]; then
    su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
DO $$ BEGIN CREATE ROLE qlc LOGIN PASSWORD 'qlc'; EXCEPTION WHEN duplicate_object THEN NULL; END $$;
CREATE DATABASE qlc OWNER qlc ENCODING 'UTF8' TEMPLATE template0;
SQL
    PGPASSWORD=qlc psql -q -h 127.0.0.1 -U qlc -d qlc -v ON_ERROR_STOP=1 -f src/App_Data/schema.sql
fi

dotnet build src/QLC.csproj -nologo -v q
setsid fastcgi-mono-server4 /applications=/QLC:$root/src/ /socket=tcp:127.0.0.1:9000 > $run/mono.log 2>&1 < /dev/null &
echo $! > $run/mono.pid
nginx -p $run/ -c $root/scripts/nginx.conf
for i in $(seq 120); do
    if curl -sf -o /dev/null http://127.0.0.1:8080/QLC/Http404ErrorPage.aspx; then
        echo "The site is up at http://127.0.0.1:8080/QLC/"
        exit 0
    fi
    sleep 1
done
echo "The site did not start; see $run/mono.log" >&2
exit 1
