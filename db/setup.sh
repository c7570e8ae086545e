#!/usr/bin/env bash
# Starts PostgreSQL when it is down, creates the role and database when they are missing,
# and loads db/schema.sql. Safe to run again. Needs root (or the postgres user) on this machine.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
DB_USER=${WELRIRIX_DB_USER:-welririx}
DB_NAME=${WELRIRIX_DB_NAME:-welririx}
DB_PASS=${WELRIRIX_DB_PASSWORD:-welririx}

if ! pg_lsclusters -h | awk '$1=="15" && $2=="main" {print $4}' | grep -q online; then
	pg_ctlcluster 15 main start
fi
for i in $(seq 1 30); do
	pg_isready -q -h localhost && break
	sleep 1
done

as_pg() { su postgres -c "psql -v ON_ERROR_STOP=1 -qtA $*"; }
if [ -z "$(as_pg "-c \"SELECT 1 FROM pg_roles WHERE rolname='$DB_USER'\"")" ]; then
	as_pg "-c \"CREATE ROLE $DB_USER LOGIN PASSWORD '$DB_PASS'\""
fi
if [ -z "$(as_pg "-c \"SELECT 1 FROM pg_database WHERE datname='$DB_NAME'\"")" ]; then
	as_pg "-c \"CREATE DATABASE $DB_NAME OWNER $DB_USER\""
fi
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=$DB_PASS psql -v ON_ERROR_STOP=1 -q -h localhost -U "$DB_USER" -d "$DB_NAME" -f "$here/schema.sql"
echo "database $DB_NAME ready"
