#!/usr/bin/env bash
# ./run.sh test            build everything and run all tests on a throw-away PostgreSQL
# ./run.sh start ARGS...   start PostgreSQL (data kept in .pgdata) and the gateway stand-in,
#                          then the example host with ARGS (e.g. _frmCheckListHeaderMaster)
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
PGPORT=${PGPORT:-55432}
GWPORT=${GWPORT:-5080}
export CHECKLIST_DB="Host=127.0.0.1;Port=$PGPORT;Database=checklist;Username=postgres"
export CHECKLIST_GATEWAY="http://127.0.0.1:$GWPORT/"
export CHECKLIST_USER=${CHECKLIST_USER:-admin}
export MONO_IOMAP=all
mode=${1:-}; shift || true

case "$mode" in
  test)  PGDATA_DIR=$(mktemp -d /tmp/checklist-pg.XXXXXX) ;;
  start) PGDATA_DIR=$ROOT/.pgdata ;;
  *) echo "usage: $0 test | start ARGS..." >&2; exit 2 ;;
esac

as_postgres() { if [ "$(id -u)" = 0 ]; then su postgres -s /bin/bash -c "$*"; else bash -c "$*"; fi; }
GW_PID=
cleanup() {
  [ -n "$GW_PID" ] && kill "$GW_PID" 2>/dev/null || true
  as_postgres "'$PGBIN/pg_ctl' -D '$PGDATA_DIR/data' -m fast stop" >/dev/null 2>&1 || true
  [ "$mode" = test ] && rm -rf "$PGDATA_DIR" || true
}
trap cleanup EXIT

dotnet build "$ROOT/CheckList.slnx" -nologo -v q
mkdir -p "$PGDATA_DIR"; [ "$(id -u)" = 0 ] && chown postgres "$PGDATA_DIR"
fresh=0
if [ ! -d "$PGDATA_DIR/data" ]; then
  as_postgres "'$PGBIN/initdb' -D '$PGDATA_DIR/data' -A trust -U postgres" >/dev/null; fresh=1
fi
as_postgres "'$PGBIN/pg_ctl' -D '$PGDATA_DIR/data' -l '$PGDATA_DIR/log' -w -o \"-p $PGPORT -k '$PGDATA_DIR' -c listen_addresses=127.0.0.1\" start" >/dev/null
if [ $fresh = 1 ]; then
  psql -q -h 127.0.0.1 -p $PGPORT -U postgres -c "CREATE DATABASE checklist"
  psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p $PGPORT -U postgres -d checklist -f "$ROOT/db/schema.sql"
fi

dotnet "$ROOT/stubs/Gateway/bin/Debug/net10.0/Gateway.dll" --urls "$CHECKLIST_GATEWAY" >"$PGDATA_DIR/gateway.log" 2>&1 &
GW_PID=$!
for i in $(seq 1 60); do curl -s -o /dev/null "$CHECKLIST_GATEWAY" && break; sleep 0.5; done

if [ "$mode" = test ]; then
  xvfb-run -a dotnet test "$ROOT/tests/tests.csproj" --no-build -nologo
else
  mono "$ROOT/host/bin/Debug/net48/CheckListHost.exe" "$@"
fi
