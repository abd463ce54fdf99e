#!/usr/bin/env bash
# Builds dalbeVia and runs its NUnit tests under Xvfb against the SQL Server stand-in
# (on a free loopback port, over a fresh data folder). Installs missing Debian packages first.
set -u
cd "$(dirname "$0")/.."

missing=()
for pkg in mono-devel libgdiplus xvfb xauth nunit-console; do
  dpkg -s "$pkg" >/dev/null 2>&1 || missing+=("$pkg")
done
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null || exit 1
fi

xbuild /nologo /verbosity:minimal DalbeVia.sln || exit 1

data=$(mktemp -d)
server=stubs/SqlServer/bin/Debug/SqlServer.exe
mono "$server" "$data" create DALBEVIA src/Sql/DalbeVia.sql tests/seed.sql || exit 1
mono "$server" "$data" 0 > "$data/server.log" 2>&1 &
pid=$!
trap 'kill $pid 2>/dev/null; rm -rf "$data"' EXIT
for _ in $(seq 50); do
  port=$(sed -n 's/.*listening on 127\.0\.0\.1:\([0-9]*\).*/\1/p' "$data/server.log")
  [ -n "$port" ] && break
  sleep 0.2
done
[ -n "$port" ] || { cat "$data/server.log"; exit 1; }

export DALBEVIA_SERVER="127.0.0.1,$port" DALBEVIA_DATA="$data" DALBEVIA_SEED="$PWD/tests/seed.sql"
# the runner is copied beside the tests: Application.StartupPath (where SYSTEM.XML and the backup go) is its folder
runner=tests/bin/runner
mkdir -p "$runner" && cp /usr/lib/nunit/nunit-console.exe /usr/lib/nunit/nunit-console.exe.config "$runner/"
xvfb-run -a -s "-screen 0 1024x768x24" mono "$runner/nunit-console.exe" -nologo -labels \
  -xml="$runner/TestResult.xml" tests/bin/Debug/DalbeVia.Tests.dll
rc=$?
sed -n 's/.*<test-results [^>]* total="\([0-9]*\)" errors="\([0-9]*\)" failures="\([0-9]*\)".*/\1 \2 \3/p' "$runner/TestResult.xml" |
  { read -r total errors failures && echo "$((total - errors - failures)) passed, $((errors + failures)) failed"; }
exit $rc
