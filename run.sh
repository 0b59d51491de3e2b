#!/bin/bash
# Serves the site (built beforehand with dotnet build) on 127.0.0.1:$PORT (default 8080):
# Debian's mono-fastcgi-server4 runs the pages on 127.0.0.1:$FASTCGI_PORT (default PORT+1),
# nginx in front of it serves the static files and passes the rest. Both run until Ctrl-C.
# WEBROOT (default RalveLia.WebUI/src) names another copy of the site; PIDFILE, when set,
# gets the pids of both servers.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
PORT="${PORT:-8080}"
FASTCGI_PORT="${FASTCGI_PORT:-$((PORT + 1))}"
WEBROOT="$(cd "${WEBROOT:-$HERE/RalveLia.WebUI/src}" && pwd)"
RUNDIR="$(mktemp -d)"
export TMPDIR="$RUNDIR"
USERLINE=""
[ "$(id -u)" = 0 ] && USERLINE="user root;"

cat > "$RUNDIR/nginx.conf" <<CONF
$USERLINE
daemon off;
worker_processes 1;
pid $RUNDIR/nginx.pid;
error_log $RUNDIR/nginx-error.log;
events { worker_connections 64; }
http {
    include /etc/nginx/mime.types;
    access_log off;
    client_body_temp_path $RUNDIR/client_body;
    proxy_temp_path $RUNDIR/proxy;
    fastcgi_temp_path $RUNDIR/fastcgi;
    uwsgi_temp_path $RUNDIR/uwsgi;
    scgi_temp_path $RUNDIR/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $WEBROOT;
        index default.aspx;
        location ~* ^/(App_Data|bin|obj)/ { deny all; }
        location ~* \.(gif|jpg|png|css|js|htm|html|swf)\$ { }
        location / {
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF

mono /usr/lib/mono/4.5/fastcgi-mono-server4.exe /applications=/:"$WEBROOT" /socket=tcp:127.0.0.1:$FASTCGI_PORT &
MONO_PID=$!
nginx -c "$RUNDIR/nginx.conf" &
NGINX_PID=$!
[ -n "$PIDFILE" ] && echo "$MONO_PID $NGINX_PID" > "$PIDFILE"
trap 'kill $MONO_PID $NGINX_PID 2>/dev/null; wait; rm -rf "$RUNDIR"' INT TERM EXIT
echo "RalveLia: http://127.0.0.1:$PORT/login.aspx"
wait
