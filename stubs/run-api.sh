#!/usr/bin/env bash
# Starts the Web API (Drararel.VisualContab.Api) with what it needs from stubs/: the stand-in database, the stand-in web
# services (ViaCEP) with the address setting pointing at them, and a self-signed drararel.pfx for
# HTTPS (its password is the program's SenhaCertificadoPfx setting in appsettings.json).
# Ports: PortaHttp / PortaHttps in appsettings.json (5000 / 5001). Extra arguments go to the program.
set -euo pipefail
cd "$(dirname "$0")/.."
bash stubs/db/start-db.sh
bash stubs/WebServices/run.sh
export VISUALCONTAB_WEBSERVICES_URL="${VISUALCONTAB_WEBSERVICES_URL:-http://127.0.0.1:5080}"
pfx="${HOME}/.local/share/visualcontab-cert/drararel.pfx"
bash stubs/cert/make-cert.sh --pfx "$pfx" visualcontab >/dev/null
export CaminhoCertificadoPfx="$pfx"
exec dotnet run --project Drararel.VisualContab.Api/Drararel.VisualContab.Api.csproj -- "$@"
