#!/usr/bin/env bash
# Builds and starts the site with its stand-ins (bash start.sh), or stops them all (bash start.sh stop). State: run/.
set -eu
cd "$(dirname "$0")"
ROOT=$PWD RUN=$PWD/run
mkdir -p "$RUN/nginx" /tmp/dbaportal/mail
alive() { [ -f "$RUN/$1.pid" ] && kill -0 "$(cat "$RUN/$1.pid")" 2>/dev/null; }
halt() {
  alive "$1" || { rm -f "$RUN/$1.pid"; return 0; }
  local pid; pid=$(cat "$RUN/$1.pid"); kill "$pid"
  for i in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
  rm -f "$RUN/$1.pid"
}
if [ "${1:-}" = stop ]; then
  halt nginx; halt fastcgi; halt mail; halt sql_14331; halt sql
  sh stubs/directory/stop.sh
  sh stubs/kerberos/stop.sh
  echo "stopped"; exit 0
fi

# Build: the solution holds the site, the console and every stand-in.
dotnet build DBAPortal.sln -nologo -v q

eval "$(sh stubs/kerberos/setup.sh)"
sh stubs/directory/start.sh

# SQL Server stand-ins: LOCALHOST (holds Application_Data) and LOCALHOST,14331.
sql() { # pid-name port instance-name data-dir scripts...
  local name=$1 port=$2 inst=$3 data=$4; shift 4
  alive "$name" && return 0
  local args=() s; for s in "$@"; do args+=(--script "$s"); done
  mkdir -p "$data"
  nohup dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --address 127.0.0.1 --port "$port" --name "$inst" --data "$data" "${args[@]}" > "$RUN/$name.log" 2>&1 &
  echo $! > "$RUN/$name.pid"
  for i in $(seq 240); do grep -qiw ready "$RUN/$name.log" && return 0; alive "$name" || break; sleep 0.5; done
  echo "SQL Server stand-in $inst did not get ready, see run/$name.log" >&2; tail -5 "$RUN/$name.log" >&2; exit 1
}
sql sql 1433 LOCALHOST run/sql/LOCALHOST Portal/db/Application_Data.sql stubs/SqlServer/seed/master.1433.sql
sql sql_14331 14331 LOCALHOST,14331 run/sql/LOCALHOST_14331 stubs/SqlServer/seed/master.14331.sql

# Mail: stubs/Mail takes what SmtpClient sends and drops it as .eml files into the pickup folder.
if ! alive mail; then
  nohup dotnet stubs/Mail/bin/Debug/net10.0/MailPickup.dll --port 2525 --folder /tmp/dbaportal/mail > "$RUN/mail.log" 2>&1 &
  echo $! > "$RUN/mail.pid"
fi

if ! alive fastcgi; then
  # Mono's file watchers use one inotify instance each and run out of them: the site is restarted by start.sh instead.
  MONO_IOMAP=all MONO_MANAGED_WATCHER=disabled nohup fastcgi-mono-server4 --applications=/:"$ROOT/Portal" --socket=tcp:127.0.0.1:9000 --printlog > "$RUN/fastcgi.log" 2>&1 &
  echo $! > "$RUN/fastcgi.pid"
fi
if ! alive nginx; then
  sed -e "s|@RUN@|$RUN|g" -e "s|@SITE@|$ROOT/Portal|g" -e "s|@USER@|$(id -un)|g" stubs/nginx/portal.conf > "$RUN/nginx.conf"
  nginx -q -e "$RUN/nginx/error.log" -c "$RUN/nginx.conf"
fi
for i in $(seq 120); do
  case $(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/About.aspx) in 200|302|401) echo "site up on http://127.0.0.1:8080/"; exit 0;; esac
  sleep 1
done
echo "site did not answer on http://127.0.0.1:8080/About.aspx, see run/fastcgi.log" >&2; exit 1
