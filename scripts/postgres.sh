#!/usr/bin/env bash
# Installs PostgreSQL from Debian's packages when missing, starts it on localhost and sets the
# password of the postgres user that the tests and the example use (PROGRAMME_DB_PASSWORD, default postgres).
set -euo pipefail

if ! command -v pg_ctlcluster >/dev/null 2>&1 || [ -z "$(ls /usr/lib/postgresql 2>/dev/null)" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql postgresql-contrib
fi

version=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
if [ -z "$(pg_lsclusters -h | awk -v v="$version" '$1 == v && $2 == "main"')" ]; then
    pg_createcluster "$version" main
fi
pg_ctlcluster "$version" main start 2>/dev/null || pg_ctlcluster "$version" main status >/dev/null

for _ in $(seq 1 30); do
    pg_isready -h localhost -q && break
    sleep 1
done
su postgres -c "psql -q -v ON_ERROR_STOP=1 -v pw=\"${PROGRAMME_DB_PASSWORD:-postgres}\"" <<'SQL'
ALTER USER postgres PASSWORD :'pw';
SQL
