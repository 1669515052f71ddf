# Source this (run command, .ci/run) before starting the app or `dotnet test`: it points every host the app names at the
# replacement server (ReplacementServer.cs) without touching the app's URLs.
# - makes once, outside git, a CA ($H4M_CA_DIR/ca.crt + ca.key) with which the server signs a certificate per host;
# - SSL_CERT_FILE: the system's roots plus that CA (OpenSSL reads it when a process starts: source before starting it);
# - HTTPS_PROXY / HTTP_PROXY: the server on 127.0.0.1:$H4M_SERVER_PORT (default 18080);
# - NO_PROXY: loopback and the hosts of the configured NuGet sources, so restore still reaches its feeds.
# - ANDROID_MOCK_LOCATION: the device's location ("latitude,longitude", like an emulator's mock location; empty: none);
#   ANDROID_LOCATION: its location setting ("off": off, the place kept for when Play services' dialog turns it on; else on);
#   ANDROID_GEOCODER_PLACES: the places its geocoder knows, one a line: "<name>, <city>, <state> <ZIP>; <latitude>,<longitude>".
export H4M_SERVER_PORT="${H4M_SERVER_PORT:-18080}"
export ANDROID_MOCK_LOCATION="${ANDROID_MOCK_LOCATION-44.9778,-93.2650}"
export ANDROID_LOCATION="${ANDROID_LOCATION-on}"
export ANDROID_GEOCODER_PLACES="${ANDROID_GEOCODER_PLACES-Nicollet Mall, Minneapolis, MN 55401; 44.9778,-93.2650
Lake Street, Minneapolis, MN 55408; 44.9483,-93.2880
Washington Avenue, Minneapolis, MN 55415; 44.9740,-93.2577
Cedar Street, Saint Paul, MN 55101; 44.9537,-93.0900
Locust Street, Des Moines, IA 50309; 41.5868,-93.6250}"
export H4M_CA_DIR="${H4M_CA_DIR:-${TMPDIR:-/tmp}/health4me-ca}"
if [ ! -s "$H4M_CA_DIR/ca.crt" ] || [ ! -s "$H4M_CA_DIR/ca.key" ]; then
  mkdir -p "$H4M_CA_DIR"
  openssl req -x509 -newkey ec -pkeyopt ec_paramgen_curve:prime256v1 -nodes -days 3650 -subj "/CN=Health4Me replacement CA" \
    -addext "keyUsage=critical,keyCertSign,cRLSign" -keyout "$H4M_CA_DIR/ca.key.$$" -out "$H4M_CA_DIR/ca.crt.$$" 2>/dev/null \
    && mv "$H4M_CA_DIR/ca.key.$$" "$H4M_CA_DIR/ca.key" && mv "$H4M_CA_DIR/ca.crt.$$" "$H4M_CA_DIR/ca.crt" \
    || echo "env.sh: could not make the CA in $H4M_CA_DIR (is openssl installed?)" >&2
fi
h4m_roots="${SSL_CERT_FILE:-/etc/ssl/certs/ca-certificates.crt}"
[ "$h4m_roots" = "$H4M_CA_DIR/trust.pem" ] || [ ! -f "$h4m_roots" ] && h4m_roots=/etc/ssl/certs/ca-certificates.crt
cat $( [ -f "$h4m_roots" ] && echo "$h4m_roots" ) "$H4M_CA_DIR/ca.crt" > "$H4M_CA_DIR/trust.pem.$$" && mv "$H4M_CA_DIR/trust.pem.$$" "$H4M_CA_DIR/trust.pem"
export SSL_CERT_FILE="$H4M_CA_DIR/trust.pem"
h4m_feeds=$(dotnet nuget list source --format short 2>/dev/null | sed -n 's#^[A-Z]* *[a-zA-Z]*://\([^/:]*\).*#\1#p' | paste -sd, -)
export NO_PROXY="localhost,127.0.0.1,::1${h4m_feeds:+,$h4m_feeds}" no_proxy="localhost,127.0.0.1,::1${h4m_feeds:+,$h4m_feeds}"
export HTTPS_PROXY="http://127.0.0.1:$H4M_SERVER_PORT" https_proxy="http://127.0.0.1:$H4M_SERVER_PORT"
export HTTP_PROXY="http://127.0.0.1:$H4M_SERVER_PORT" http_proxy="http://127.0.0.1:$H4M_SERVER_PORT"
unset h4m_roots h4m_feeds
