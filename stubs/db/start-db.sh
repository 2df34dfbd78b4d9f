#!/usr/bin/env bash
# Stand-in for the Firebird database server: starts a private PostgreSQL 15 cluster on 127.0.0.1,
# makes the role and database that VisualContab.conexao (beside this script) names, and runs the
# Seed program (tables from EntitiesContext + starting rows) when it builds. Safe to run again.
# Env: VC_PGDATA (data directory, default /var/lib/postgresql/visualcontab), VC_SKIP_SEED=1, VC_CERT_SERIAL.
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
bin=/usr/lib/postgresql/15/bin
data="${VC_PGDATA:-/var/lib/postgresql/visualcontab}"

# Values from the connection file (Firebird-style keys).
conn="$(grep -v "^ *#" "$here/VisualContab.conexao" | tr -d "\r" | tr "\n" ";")"
key() { echo "$conn" | tr ';' '\n' | grep -i -E "^ *($1) *=" | head -n1 | cut -d= -f2- | xargs; }
port="$(key 'port')"; port="${port:-5433}"
db="$(key 'database')"; user="$(key 'user|user id|userid')"; pass="$(key 'password')"

as_pg() { if [ "$(id -u)" = 0 ]; then (cd / && runuser -u postgres -- "$@"); else (cd / && "$@"); fi; }
psql_pg() { as_pg "$bin/psql" -X -q -h "$data" -p "$port" -d postgres -v ON_ERROR_STOP=1 "$@"; }

if [ ! -s "$data/PG_VERSION" ]; then
  mkdir -p "$data"; [ "$(id -u)" = 0 ] && chown postgres:postgres "$data"; chmod 700 "$data"
  as_pg "$bin/initdb" -D "$data" -U postgres -E UTF8 --locale=C.UTF-8 \
        --auth-local=peer --auth-host=scram-sha-256 >/dev/null
fi
if as_pg "$bin/pg_ctl" -D "$data" status >/dev/null 2>&1; then
  echo "PostgreSQL already running ($data)"
else
  as_pg "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w -t 60 start \
    -o "-c listen_addresses=127.0.0.1 -c port=$port -c unix_socket_directories='$data'" >/dev/null
  echo "PostgreSQL started on 127.0.0.1:$port ($data)"
fi
for i in $(seq 1 60); do "$bin/pg_isready" -q -h 127.0.0.1 -p "$port" && break; sleep 1; done
"$bin/pg_isready" -h 127.0.0.1 -p "$port"

# Role and database (created once; the password is kept in step with the file).
if [ "$(psql_pg -tAc "SELECT 1 FROM pg_roles WHERE rolname='$user'")" != 1 ]; then
  psql_pg -c "CREATE ROLE \"$user\" LOGIN PASSWORD '$pass'"
else
  psql_pg -c "ALTER ROLE \"$user\" LOGIN PASSWORD '$pass'"
fi
if [ "$(psql_pg -tAc "SELECT 1 FROM pg_database WHERE datname='$db'")" != 1 ]; then
  psql_pg -c "CREATE DATABASE \"$db\" OWNER \"$user\" ENCODING 'UTF8'"
fi
echo "Role '$user' and database '$db' ready."

# Tables and starting rows, from the project's own EntitiesContext.
# The companies' certificate number is the serial of the stand-in A1 certificate (stubs/cert).
if [ "${VC_SKIP_SEED:-0}" != 1 ]; then
  export VC_CERT_SERIAL="${VC_CERT_SERIAL:-$(bash "$here/../cert/make-cert.sh" | tail -n1)}"
  if dotnet build "$here/Seed/Seed.csproj" -c Release -nologo -v q >"${TMPDIR:-/tmp}/visualcontab-seed-build.log" 2>&1; then
    dotnet "$here/Seed/bin/Release/net10.0/Seed.dll"
  else
    echo "Seed did not build (see ${TMPDIR:-/tmp}/visualcontab-seed-build.log): tables and rows not created." >&2
  fi
fi
