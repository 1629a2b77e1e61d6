#!/usr/bin/env bash
# Builds the site (and its database from src/App_Data/musicDB.sql when missing), then serves it on
# http://127.0.0.1:8080 through nginx and fastcgi-mono-server4, with the mail stand-in (stubs/mail).
# Stop: kill $(cat run/mono.pid) $(cat run/nginx.pid) $(cat run/smtp.pid)
set -e
cd "$(dirname "$0")"
mkdir -p run
dotnet build src/MusicSite.csproj -nologo -v q
[ -f src/App_Data/musicDB.sqlite ] || sqlite3 src/App_Data/musicDB.sqlite < src/App_Data/musicDB.sql
bash stubs/mail/start.sh
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > run/mono.log 2>&1 &
echo $! > run/mono.pid
nginx -p "$PWD/" -c nginx.conf
echo "serving http://127.0.0.1:8080/dayByDay/logIn"
