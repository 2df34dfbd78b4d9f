#!/usr/bin/env bash
# Builds everything and runs the tests: starts the stand-ins the tests use (database, which also makes the
# signing certificate, and web services; the API tests start the Web API themselves), then `dotnet test`
# on the solution (net10.0 tests, and net48 tests under Mono inside Xvfb), one project at a time (-m:1), since both
# write to the one stand-in database.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
export VISUALCONTAB_WEBSERVICES_URL="http://127.0.0.1:${VC_WEBSERVICES_PORT:-5080}"
bash stubs/db/start-db.sh
bash stubs/WebServices/run.sh
xvfb-run -a dotnet test VisualContab.sln -m:1
