#!/usr/bin/env bash
# Starts the site on 127.0.0.1: creates the database from the schema when it is missing, then
# fastcgi-mono-server4 (ASP.NET on Mono) with nginx in front, both in the foreground; Ctrl-C stops both.
# Settings: PORT (default 8080), FASTCGI_PORT (default PORT + 1000), SITE_DIR (default src/ beside this script).
set -euo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
SITE="$(cd "${SITE_DIR:-$ROOT/src}" && pwd)"
PORT="${PORT:-8080}"
FASTCGI_PORT="${FASTCGI_PORT:-$((PORT + 1000))}"
RUN="$(mktemp -d)"
[ -f "$SITE/bin/Finaneiro.dll" ] || { echo "build first: dotnet build Finaneiro.slnx" >&2; exit 1; }
[ -f "$SITE/App_Data/finaneiro.db" ] || sqlite3 "$SITE/App_Data/finaneiro.db" < "$SITE/App_Data/schema.sql"
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
cleanup() { kill "$MONO" "$NGINX" 2>/dev/null || true; wait 2>/dev/null || true; rm -rf "$RUN"; }
trap cleanup EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" &
MONO=$!
nginx -e "$RUN/error.log" -c "$RUN/nginx.conf" &
NGINX=$!
echo "Finaneiro: http://127.0.0.1:$PORT/Finaneiro/ListaDeGruposPage.aspx"
wait -n
