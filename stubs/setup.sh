#!/usr/bin/env bash
# Machine setup for the stand-ins (run as root, safe to re-run): Mono, Xvfb, the stand-in agency
# server's localhost certificate and its CA (trusted system-wide and by Mono), and the Mono registry
# values that the add-in and PXEPluginAPI read on Windows.
set -euo pipefail
REPO="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
PORT="${AGENCY_PORT:-44380}"
CERTS=/var/lib/xeoutlook-certs

if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v csharp >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth openssl ca-certificates-mono gcc
fi

mkdir -p "$CERTS"
cd "$CERTS"
if [ ! -f ca.crt ] || [ ! -f localhost.pfx ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -sha256 -keyout ca.key -out ca.crt \
    -subj "/CN=XEOutlook Test CA" -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign"
  openssl req -newkey rsa:2048 -nodes -sha256 -keyout localhost.key -out localhost.csr -subj "/CN=localhost"
  printf 'subjectAltName=DNS:localhost\nbasicConstraints=CA:FALSE\nkeyUsage=critical,digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\n' > ext.cnf
  openssl x509 -req -in localhost.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 825 -sha256 -extfile ext.cnf -out localhost.crt
  openssl pkcs12 -export -out localhost.pfx -inkey localhost.key -in localhost.crt -certfile ca.crt -passout pass:
  chmod 644 localhost.pfx localhost.crt ca.crt
fi
if ! cmp -s ca.crt /usr/local/share/ca-certificates/xeoutlook-ca.crt; then
  cp ca.crt /usr/local/share/ca-certificates/xeoutlook-ca.crt
  update-ca-certificates
fi

# Mono registry (HKLM lives under /etc/mono/registry; HKCU under ~/.mono/registry).
R=Microsoft.Win32
csharp -e "var k = $R.Registry.LocalMachine.CreateSubKey(@\"SOFTWARE\VELTEVIK\TorveRio\Install\");
k.SetValue(\"WebServiceAddress\", \"https://localhost:$PORT/pxeservices/\"); k.SetValue(\"Path\", \"$REPO/stubs/TorveRio/\"); k.Close();
$R.Registry.CurrentUser.CreateSubKey(\"Software\").Close();"
got="$(csharp -e "print($R.RegistryKey.OpenBaseKey($R.RegistryHive.LocalMachine, $R.RegistryView.Registry32).OpenSubKey(@\"SOFTWARE\VELTEVIK\TorveRio\Install\").GetValue(\"WebServiceAddress\"));")"
[ "$got" = "https://localhost:$PORT/pxeservices/" ] || { echo "registry check failed: '$got'" >&2; exit 1; }
echo "setup done: WebServiceAddress=$got, certificates in $CERTS"

# The desktop program's stand-in (a process named torverio) is built here, never committed.
[ -x "$REPO/stubs/TorveRio/torverio" ] || gcc -O2 -o "$REPO/stubs/TorveRio/torverio" "$REPO/stubs/TorveRio/torverio.c"
