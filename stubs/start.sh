#!/usr/bin/env bash
# Starts what the program talks to, all stand-ins but PostgreSQL: PostgreSQL with the AYURVEDA
# database made anew from src/database/schema.sql (plus stubs/sample.sql with --sample), the SQL
# Server stand-in (TdsServer, port 14330) and the SMS/WhatsApp gateway stand-in (port 8095,
# recording into $AYURVEDA_GATEWAY_LOG, default run/gateway.log). Returns once both answer.
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
log=${AYURVEDA_GATEWAY_LOG:-$top/run/gateway.log}
mkdir -p "$top/run" "$(dirname "$log")"

cluster=$(pg_lsclusters -h | head -n 1)
pg_ctlcluster $(echo "$cluster" | awk '{print $1, $2}') start 2>/dev/null || true
until su postgres -c "psql -qAtc 'select 1'" >/dev/null 2>&1; do sleep 0.5; done
su postgres -c "psql -q" <<SQL
ALTER USER postgres PASSWORD 'postgres';
DROP DATABASE IF EXISTS ayurveda WITH (FORCE);
CREATE DATABASE ayurveda;
SQL
su postgres -c "psql -q -v ON_ERROR_STOP=1 -d ayurveda" < "$top/src/database/schema.sql"
if [ "${1:-}" = "--sample" ]; then
  su postgres -c "psql -q -v ON_ERROR_STOP=1 -d ayurveda" < "$top/stubs/sample.sql"
fi

pkill -f 'TdsServer.dll 14330' 2>/dev/null || true
pkill -f 'gateway.py 8095' 2>/dev/null || true
dotnet build -v q -nologo "$top/stubs/TdsServer/TdsServer.csproj" -o "$top/run/tds" >/dev/null
nohup dotnet "$top/run/tds/TdsServer.dll" 14330 \
  "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres;Database=ayurveda" > "$top/run/tds.log" 2>&1 &
nohup python3 "$top/stubs/gateway.py" 8095 "$log" > "$top/run/gateway.out" 2>&1 &
for port in 14330 8095; do
  for _ in $(seq 1 120); do
    (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break
    sleep 0.5
  done
  (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null || { echo "port $port did not answer" >&2; cat "$top/run/tds.log" >&2; exit 1; }
done
