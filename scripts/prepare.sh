#!/usr/bin/env bash
# Makes this machine ready to build, test and run imoCommander: installs what is missing
# (Mono, Xvfb, MariaDB), starts MariaDB and loads database/imoCommander.sql, builds the
# solution and starts the listing service stand-in on 127.0.0.1:5080.
set -euo pipefail
cd "$(dirname "$0")/.."

missing=()
command -v mono >/dev/null && command -v csc >/dev/null || missing+=(mono-devel)
command -v xvfb-run >/dev/null || missing+=(xvfb xauth)
command -v mariadbd >/dev/null || missing+=(mariadb-server)
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y "${missing[@]}"
fi

service mariadb start </dev/null >/dev/null 2>&1
mysql -uroot < database/imoCommander.sql

dotnet build imoCommander.sln -c Release -nologo -v q

pkill -f "ListingService.dll --urls http://127.0.0.1:5080" && sleep 1
(cd stubs/ListingService/bin/Release/net10.0 &&
  exec nohup dotnet ListingService.dll --urls http://127.0.0.1:5080 </dev/null >/tmp/imoCommander-service.log 2>&1) &
for _ in $(seq 60); do
  curl -sf -o /dev/null -I http://127.0.0.1:5080/ && exit 0
  sleep 1
done
echo "listing service did not start, see /tmp/imoCommander-service.log" >&2
exit 1
