#!/bin/bash
# Brings up what the program talks to, from stubs/, then starts the program (no argument) or runs the tests ("test"):
# installs Mono, Xvfb, openbox and MariaDB when missing, starts MariaDB with the schema and the seed rows, builds,
# puts the sample plug-in where the stand-in server serves it as 1.dll and starts that server on port 18080.
# The program's own addresses stay as they are: http_proxy points them at the stand-in server on this machine.
set -e
cd "$(dirname "$0")/.."
ROOT=$PWD
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v mariadb >/dev/null || ! command -v openbox >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends \
    mono-devel mono-runtime libmono-system-windows-forms4.0-cil xvfb xauth openbox mariadb-server
fi
mariadb-admin ping >/dev/null 2>&1 || service mariadb start
mariadb <<'SQL'
CREATE DATABASE IF NOT EXISTS zenvarex;
CREATE USER IF NOT EXISTS 'zenvarex'@'localhost' IDENTIFIED BY 'zenvarex';
CREATE USER IF NOT EXISTS 'zenvarex'@'127.0.0.1' IDENTIFIED BY 'zenvarex';
GRANT ALL ON zenvarex.* TO 'zenvarex'@'localhost';
GRANT ALL ON zenvarex.* TO 'zenvarex'@'127.0.0.1';
SQL
mariadb zenvarex < DRAVATO/sql/schema.sql
mariadb zenvarex < stubs/seed.sql

dotnet build DRAVATO.slnx -nologo -v q
mkdir -p stubs/Server/www/media/PlugIns/1
cp stubs/ZENVAREX_CameraManager/bin/Debug/net48/ZENVAREX_CameraManager.dll stubs/Server/www/media/PlugIns/1/1.dll
pkill -f StandInServer.exe || true
mono stubs/Server/bin/Debug/net48/StandInServer.exe 18080 "$ROOT/stubs/Server/www" > /tmp/StandInServer.log 2>&1 &
trap "kill $!" EXIT
until (echo > /dev/tcp/127.0.0.1/18080) 2>/dev/null; do sleep 0.2; done

export http_proxy=http://127.0.0.1:18080 MONO_IOMAP=all
display() { if [ -z "$DISPLAY" ]; then xvfb-run -a -s "-screen 0 1280x800x24" "$@"; else "$@"; fi; }
if [ "$1" = test ]; then
  # openbox: a window manager, without which no window can be minimized or maximized
  display sh -c 'openbox & sleep 1; mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
    tests/bin/Debug/net48/DRAVATO.Tests.exe -parallel none -noshadow' 
else
  cd DRAVATO/bin/Debug/net48
  display mono DRAVATO.exe
fi
