#!/usr/bin/env bash
# Starts the site on http://127.0.0.1:${PORT:-8080}/ : builds, makes the database if it is missing,
# runs fastcgi-mono-server4 behind nginx (both on loopback) and stops both on Ctrl-C.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
web=$(pwd)/src
dotnet build src/Capstone/Capstone.csproj
[ -f src/App_Data/BUS_demo.db ] || sqlite3 src/App_Data/BUS_demo.db < src/App_Data/BUS_demo.sql
tmp=$(mktemp -d)
cat > "$tmp/nginx.conf" <<CONF
worker_processes 1;
pid $tmp/nginx.pid;
error_log $tmp/error.log;
events {}
http {
    access_log $tmp/access.log;
    client_body_temp_path $tmp/body;
    fastcgi_temp_path $tmp/fastcgi;
    server {
        listen 127.0.0.1:$PORT;
        root $web;
        index Default.aspx;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            fastcgi_index Default.aspx;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:$FCGI_PORT &
fcgi=$!
nginx -c "$tmp/nginx.conf" -g 'daemon off;' &
ngx=$!
trap 'kill $fcgi $ngx 2>/dev/null; wait; rm -rf "$tmp"' EXIT INT TERM
echo "Site: http://127.0.0.1:$PORT/DefaultA.aspx (Ctrl-C stops it)"
wait
