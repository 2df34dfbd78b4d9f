#!/usr/bin/env bash
# Stand-in for the company's ICP-Brasil A1 signing certificate: makes a self-signed test certificate
# with its key (openssl), puts it in the CurrentUser/My store of Mono (certmgr; the desks sign under
# Mono) and of .NET on Linux, where Certificado.GetCertificate looks it up by serial number, and
# prints that serial as X509Certificate2.SerialNumber shows it (upper-case hex), the value to store
# as the company's certificate number. Safe to run again: the same certificate is kept and reused.
#   make-cert.sh [--pfx PATH PASSWORD]   also writes PATH, a localhost server pfx for Kestrel HTTPS
# Env: VC_CERT_DIR (default ~/.local/share/visualcontab-cert), VC_CERT_PASSWORD (pfx password).
set -euo pipefail
dir="${VC_CERT_DIR:-$HOME/.local/share/visualcontab-cert}"
senha="${VC_CERT_PASSWORD:-visualcontab}"
pfx_out=""; pfx_senha=""
if [ "${1:-}" = "--pfx" ]; then pfx_out="${2:?--pfx PATH PASSWORD}"; pfx_senha="${3?--pfx PATH PASSWORD}"; fi
mkdir -p "$dir"
# PKCS#12 that Mono 6 and .NET both read (3DES, SHA-1 MAC).
exportar() { openssl pkcs12 -export -inkey "$1" -in "$2" -out "$3" -passout "pass:$4" \
  -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1; }

# A1 certificate, renewed only when missing or expiring within a day. The serial's first byte is
# 0x10-0x7F, so no sign byte or dropped zero makes openssl's and .NET's hex differ.
if [ ! -s "$dir/a1.pfx" ] || ! openssl x509 -in "$dir/a1.pem" -noout -checkend 86400 >/dev/null 2>&1; then
  r="$(openssl rand -hex 16)"
  openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 3650 -set_serial "0x$((RANDOM % 7 + 1))${r:1}" \
    -subj "/C=BR/O=ICP-Brasil/OU=Certificado PJ A1/CN=EMPRESA TESTE LTDA:12345678000199" \
    -addext "keyUsage=critical,digitalSignature,nonRepudiation,keyEncipherment" \
    -addext "extendedKeyUsage=clientAuth,emailProtection" \
    -keyout "$dir/a1.key" -out "$dir/a1.pem" 2>/dev/null
  exportar "$dir/a1.key" "$dir/a1.pem" "$dir/a1.pfx" "$senha"
fi
serial="$(openssl x509 -in "$dir/a1.pem" -noout -serial | cut -d= -f2 | tr a-f A-F)"

# Mono's store (certmgr lists serials byte-reversed); the pfx brings the private key along.
for _ in $(seq 1 120); do command -v certmgr >/dev/null && break; echo "waiting for mono's certmgr..." >&2; sleep 5; done
command -v certmgr >/dev/null || { echo "certmgr not found: install mono-complete" >&2; exit 1; }
invertido="$(echo "$serial" | fold -w2 | tac | tr -d '\n')"
if ! certmgr -list -c My 2>/dev/null | grep -qi "Serial Number: *$invertido"; then
  certmgr -add -c -p "$senha" My "$dir/a1.pfx" >/dev/null
fi

# .NET's store on Linux: a password-less pfx named by the SHA-1 thumbprint.
loja="$HOME/.dotnet/corefx/cryptography/x509stores/my"
impressao="$(openssl x509 -in "$dir/a1.pem" -noout -fingerprint -sha1 | cut -d= -f2 | tr -d :)"
if [ ! -s "$loja/$impressao.pfx" ]; then
  mkdir -p "$loja"; exportar "$dir/a1.key" "$dir/a1.pem" "$loja/$impressao.pfx" ""
fi

# Kestrel's HTTPS certificate for localhost (server auth), written where asked.
if [ -n "$pfx_out" ]; then
  if [ ! -s "$dir/https.pem" ] || ! openssl x509 -in "$dir/https.pem" -noout -checkend 86400 >/dev/null 2>&1; then
    openssl req -x509 -newkey rsa:2048 -nodes -sha256 -days 3650 -subj "/CN=localhost" \
      -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" -addext "keyUsage=critical,digitalSignature,keyEncipherment" \
      -addext "extendedKeyUsage=serverAuth" -keyout "$dir/https.key" -out "$dir/https.pem" 2>/dev/null
  fi
  mkdir -p "$(dirname "$pfx_out")"
  exportar "$dir/https.key" "$dir/https.pem" "$pfx_out" "$pfx_senha"
  echo "wrote $pfx_out" >&2
fi
echo "$serial"
