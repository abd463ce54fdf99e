#!/usr/bin/env bash
# Starts dalbeVia against the SQL Server stand-in: builds when needed, starts the stand-in on
# 127.0.0.1:1433 unless one already listens there (its data folder is stubs/data), creates the
# database DALBEVIA from src/Sql/DalbeVia.sql when it doesn't exist yet, and runs the program on $DISPLAY.
set -u
cd "$(dirname "$0")/.."
server=stubs/SqlServer/bin/Debug/SqlServer.exe
program=src/bin/Debug/DalbeVia.exe
if [ ! -f "$server" ] || [ ! -f "$program" ]; then
  xbuild /nologo /verbosity:quiet DalbeVia.sln || exit 1
fi
data=stubs/data
if [ ! -f "$data/DALBEVIA.db" ]; then
  mono "$server" "$data" create DALBEVIA src/Sql/DalbeVia.sql || exit 1
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
  nohup mono "$server" "$data" 1433 > "$data/server.log" 2>&1 &
  for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
  echo "SQL Server stand-in started on 127.0.0.1:1433 (pid $!; stop it with: pkill -f SqlServer.exe)"
fi
exec mono "$program"
