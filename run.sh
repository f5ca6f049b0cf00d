#!/usr/bin/env bash
set -e
root=$(cd "$(dirname "$0")" && pwd)
site=$root/src/IPQueryDemoSample/IPQueryDemo
dotnet build "$site"
work=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$work"' EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 &
nginx -p "$work" -e stderr -c "$root/nginx.conf" -g 'daemon off;' &
echo "IPQueryDemo: http://127.0.0.1:8080/"
wait
