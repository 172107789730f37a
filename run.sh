#!/usr/bin/env bash
# ./run.sh start | stop | test: builds the site and serves it at http://127.0.0.1:8080/ (fastcgi-mono-server4 behind nginx).
set -e
cd "$(dirname "$0")"
case "$1" in
start)
    dotnet build src -v q -nologo
    mkdir -p run
    fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:9000 > run/mono.log 2>&1 &
    echo $! > run/mono.pid
    nginx -p "$PWD/" -c nginx.conf
    for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/ && exit; sleep 1; done
    echo "site did not answer; see run/" >&2; exit 1 ;;
stop)
    nginx -p "$PWD/" -c nginx.conf -s stop
    kill "$(cat run/mono.pid)" ;;
test)
    ./run.sh start
    trap './run.sh stop' EXIT
    dotnet test tests ;;
*)
    echo "usage: $0 start|stop|test" >&2; exit 2 ;;
esac
