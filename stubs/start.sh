#!/usr/bin/env bash
# Starts what the program talks to, all stand-ins but PostgreSQL: PostgreSQL, the SQL Server
# stand-in (TdsServer) and the SMS/WhatsApp gateway stand-in (port 8095, recording into
# $AYURVEDA_GATEWAY_LOG, default run/gateway.log). Returns once both answer.
#   start.sh [--sample]  the program's database "ayurveda" on port 14330, kept between starts:
#                        made from src/database/schema.sql (plus stubs/sample.sql with --sample)
#                        only when it does not exist yet
#   start.sh --test      the tests' database "ayurveda_test" on port 14331, made anew each time
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
log=${AYURVEDA_GATEWAY_LOG:-$top/run/gateway.log}
mkdir -p "$top/run" "$(dirname "$log")"

cluster=$(pg_lsclusters -h | head -n 1)
pg_ctlcluster $(echo "$cluster" | awk '{print $1, $2}') start 2>/dev/null || true
until su postgres -c "psql -qAtc 'select 1'" >/dev/null 2>&1; do sleep 0.5; done
su postgres -c "psql -q -c \"ALTER USER postgres PASSWORD 'postgres'\""
db=ayurveda tds=14330
if [ "${1:-}" = "--test" ]; then
  db=ayurveda_test tds=14331
  su postgres -c "dropdb --if-exists --force $db"
fi
if ! su postgres -c "psql -qAtc \"select 1 from pg_database where datname = '$db'\"" | grep -q 1; then
  su postgres -c "createdb $db"
  su postgres -c "psql -q -v ON_ERROR_STOP=1 -d $db" < "$top/src/database/schema.sql"
  if [ "${1:-}" = "--sample" ]; then
    su postgres -c "psql -q -v ON_ERROR_STOP=1 -d $db" < "$top/stubs/sample.sql"
  fi
fi

pkill -f "TdsServer.dll $tds" 2>/dev/null || true
pkill -f 'gateway.py 8095' 2>/dev/null || true
dotnet build -v q -nologo "$top/stubs/TdsServer/TdsServer.csproj" -o "$top/run/tds" >/dev/null
nohup dotnet "$top/run/tds/TdsServer.dll" $tds \
  "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres;Database=$db" > "$top/run/tds-$db.log" 2>&1 &
nohup python3 "$top/stubs/gateway.py" 8095 "$log" > "$top/run/gateway.out" 2>&1 &
for port in $tds 8095; do
  for _ in $(seq 1 120); do
    (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break
    sleep 0.5
  done
  (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null || { echo "port $port did not answer" >&2; cat "$top/run/tds-$db.log" >&2; exit 1; }
done
