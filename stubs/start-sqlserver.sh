#!/usr/bin/env bash
# Starts the stand-in for MS SQL Server (not part of Exp2PSS): MariaDB if it isn't running, the database
# "subiekt" with stubs/schema.sql if it is missing, and the TDS front (stubs/SqlServerStandIn) on
# 127.0.0.1 at port $EXP2PSS_SQL_PORT (default 1433). Returns once the port answers; does nothing more
# when it answers already.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=${EXP2PSS_SQL_PORT:-1433}

if ! mariadb-admin ping >/dev/null 2>&1; then
    service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 60); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi

if ! mariadb -e "USE subiekt" >/dev/null 2>&1; then
    mariadb -e "CREATE DATABASE subiekt CHARACTER SET utf8mb4 COLLATE utf8mb4_polish_ci"
    mariadb subiekt < "$here/schema.sql"
fi
mariadb -e "CREATE USER IF NOT EXISTS 'exp2pss'@'localhost' IDENTIFIED BY 'exp2pss';
            CREATE USER IF NOT EXISTS 'exp2pss'@'127.0.0.1' IDENTIFIED BY 'exp2pss';
            GRANT ALL ON subiekt.* TO 'exp2pss'@'localhost';
            GRANT ALL ON subiekt.* TO 'exp2pss'@'127.0.0.1'"

if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
    exit 0
fi

dotnet build -nologo -v q -c Release -o "$here/SqlServerStandIn/out" "$here/SqlServerStandIn/SqlServerStandIn.csproj" >/dev/null
nohup dotnet "$here/SqlServerStandIn/out/SqlServerStandIn.dll" --port "$port" >"$here/SqlServerStandIn/out/standin.log" 2>&1 &
for i in $(seq 60); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && exit 0
    sleep 1
done
echo "SQL Server stand-in did not start; see $here/SqlServerStandIn/out/standin.log" >&2
exit 1
