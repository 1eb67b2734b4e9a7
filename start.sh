#!/usr/bin/env bash
# Builds the web API, lays out the site in .site/site and serves it on http://127.0.0.1:8080/
# through nginx and fastcgi-mono-server4, with redis-server beside it. Ctrl-C stops all three.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build 006_QUASATORWebApi/QUASATOR.WebApi.csproj -nologo -v:q
run=$PWD/.site
rm -rf "$run/site"
mkdir -p "$run/site/bin" "$run/logs" "$run/tmp"
cp 006_QUASATORWebApi/Global.asax 006_QUASATORWebApi/Web.config "$run/site/"
cp -r 006_QUASATORWebApi/Config 006_QUASATORWebApi/Template 006_QUASATORWebApi/template 006_QUASATORWebApi/Listing 006_QUASATORWebApi/Reports host/App_Code "$run/site/"
cp 006_QUASATORWebApi/bin/Debug/net48/* "$run/site/bin/"
cp host/nginx.conf "$run/"
# The host shims in App_Code (see their tops) are registered in the site's copy of Web.config only.
sed -i 's#<system.web>#&<httpModules><add name="UnderscoreHeader" type="UnderscoreHeaderModule" /><add name="MultipartForm" type="MultipartFormModule" /></httpModules>#' "$run/site/Web.config"
export MONO_IOMAP=all
pids=()
stop() { kill "${pids[@]}" 2>/dev/null || true; nginx -p "$run/" -c nginx.conf -s stop 2>/dev/null || true; }
trap stop EXIT INT TERM
if ! redis-cli ping >/dev/null 2>&1; then
  redis-server --port 6379 --bind 127.0.0.1 --save "" --dir "$run" & pids+=($!)
fi
fastcgi-mono-server4 /applications=/:"$run/site/" /socket=tcp:127.0.0.1:9000 /logfile="$run/logs/fastcgi.log" & pids+=($!)
nginx -p "$run/" -c nginx.conf
echo "QUASATOR web API: http://127.0.0.1:8080/api/{controller}/{action}"
wait "${pids[@]}"
