#!/usr/bin/env bash
# Starts what the tests and the example talk to: MariaDB with the CRM database (db/CRM.sql) and login,
# and the stand-in SQL Server (stubs/SqlServerStandIn.cs) on 127.0.0.1:1433 in front of it.
# Installs what is missing from Debian's packages first. Running it again restarts the stand-in.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null || [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mariadb-server
fi
mariadb -e "SELECT 1" >/dev/null 2>&1 || service mariadb start
mariadb -e "CREATE DATABASE IF NOT EXISTS CRM;
    CREATE USER IF NOT EXISTS 'crm'@'localhost' IDENTIFIED BY 'crm-pass';
    GRANT ALL ON CRM.* TO 'crm'@'localhost';"
mariadb CRM < db/CRM.sql
dotnet build stubs -c Release -o stubs/bin/standin >/dev/null
pkill -f SqlServerStandIn.dll || true
nohup dotnet stubs/bin/standin/SqlServerStandIn.dll 1433 > stubs/bin/standin.log 2>&1 &
for _ in $(seq 50); do
    (echo > /dev/tcp/127.0.0.1/1433) 2>/dev/null && exit 0
    sleep 0.2
done
echo "the stand-in SQL Server did not start; see stubs/bin/standin.log" >&2
exit 1
