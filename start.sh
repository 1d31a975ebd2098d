#!/usr/bin/env bash
# Builds ServiceBroker into site/bin and serves it at http://127.0.0.1:8080/ServiceBroker.ashx:
# nginx in the foreground, in front of fastcgi-mono-server4 on 127.0.0.1:9000, which stops with it.
set -eu
cd "$(dirname "$0")"
dotnet build src -o site/bin
run=$PWD/.run
mkdir -p "$run"
cat >"$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
events {}
http {
  access_log $run/access.log;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  server {
    listen 127.0.0.1:8080;
    root $PWD/site;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$PWD/site" /socket=tcp:127.0.0.1:9000 &
trap "kill $!" EXIT
nginx -p "$run" -e "$run/error.log" -c "$run/nginx.conf"
