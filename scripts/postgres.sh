#!/bin/bash
# Starts Debian's PostgreSQL 15 (cluster 15/main), installing it where it is missing, and prepares
# what the example and the tests log in to on localhost: role wc, password wc, database wc.
# Run as root; running it again does no harm.
set -e
if [ ! -x /usr/lib/postgresql/15/bin/postgres ]; then
    apt-get update && apt-get install -y postgresql-15
fi
pg_lsclusters -h | grep -q '^15 main ' || pg_createcluster 15 main
# A server that was killed leaves its pid file and socket behind, and one that is still starting
# doesn't answer yet: wait until it answers, starting it whenever none runs.
for try in $(seq 30); do
    runuser -u postgres -- pg_isready -q && break
    pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start || true
    sleep 1
done
sql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtAc "$1"; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'wc'")" = 1 ] || sql "CREATE ROLE wc LOGIN PASSWORD 'wc'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname = 'wc'")" = 1 ] || sql "CREATE DATABASE wc OWNER wc"
