#!/usr/bin/env bash
# Serves the site on http://127.0.0.1:${PORT:-8080}/setupwizard.aspx until stopped: nginx passes every request to
# Mono's fastcgi-mono-server4 (on PORT + 1), which compiles the VB page with stubs/vbnc.
set -eu
top=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8080}
run=$(mktemp -d)
PATH="$top/stubs:$PATH" fastcgi-mono-server4 /applications=/:"$top/src" /socket=tcp:127.0.0.1:$((port + 1)) &
trap "kill $!; rm -rf $run" EXIT
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$port;
        root $top/src;
        location / {
            fastcgi_pass 127.0.0.1:$((port + 1));
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nginx -c "$run/nginx.conf"
