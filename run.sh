#!/usr/bin/env bash
# Builds the site and serves src/ at http://127.0.0.1:8080/ through nginx and fastcgi-mono-server4
# until stopped. "./run.sh test" starts it in the background, runs the tests, stops it and exits
# with the tests' result.
set -e
root=$(cd "$(dirname "$0")" && pwd)
cd "$root"
dotnet build src/Web0316.csproj
mkdir -p obj src/App_Data
fastcgi-mono-server4 /applications=/:"$root"/src/ /socket=tcp:127.0.0.1:9000 &
fastcgi=$!
nginx -p "$root"/ -c nginx.conf -e obj/nginx-error.log &
web=$!
trap 'kill $web $fastcgi' EXIT
if [ "$1" != test ]; then
    wait
fi
for i in $(seq 60); do
    curl -sf -o /dev/null http://127.0.0.1:8080/Detail.aspx && break
    sleep 1
done
dotnet test tests
