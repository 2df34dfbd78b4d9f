#!/usr/bin/env bash
# Stand-in for the government web services and ViaCEP: builds stubs/WebServices and starts it in the
# background on 127.0.0.1:5080 (or $VC_WEBSERVICES_PORT), then waits until it answers. Does nothing
# when something already answers there. Point the code at it with
#   export VISUALCONTAB_WEBSERVICES_URL=http://127.0.0.1:5080
# Log: /tmp/visualcontab-webservices-PORT.log; pid: /tmp/visualcontab-webservices-PORT.pid
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
port="${VC_WEBSERVICES_PORT:-5080}"; url="http://127.0.0.1:$port"
log=/tmp/visualcontab-webservices-$port.log
answers() { curl -s -o /dev/null --max-time 2 "$url/ws/01001000/json/"; }

if answers; then echo "web services stand-in already answers on $url"; exit 0; fi
dotnet build "$here/WebServices.csproj" -c Release -nologo -v q -o "$here/bin/run" >/dev/null
nohup dotnet "$here/bin/run/VisualContab.WebServices.dll" --urls "$url" >"$log" 2>&1 &
echo $! > /tmp/visualcontab-webservices-$port.pid
for _ in $(seq 1 60); do
  if answers; then echo "web services stand-in answers on $url (pid $(cat /tmp/visualcontab-webservices-$port.pid))"; exit 0; fi
  sleep 0.5
done
echo "web services stand-in did not answer on $url; see $log" >&2
exit 1
