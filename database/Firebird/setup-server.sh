#!/usr/bin/env bash
# Installs and starts the Firebird 3.0 server from Debian's packages, sets the SYSDBA password the
# settings use (the code's default, masterkey) and makes the folder of the database file that
# FirebirdDatabaseManager uses on Linux writable by the server. Safe to run again.
set -euo pipefail
if ! command -v isql-fb >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq firebird3.0-server >/dev/null
fi
/etc/init.d/firebird3.0 start >/dev/null || true
for i in $(seq 1 30); do (echo > /dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 1; done
if ! gsec -user sysdba -password masterkey -display sysdba >/dev/null 2>&1; then
    source <(grep ISC_PASSWORD /etc/firebird/3.0/SYSDBA.password)
    gsec -user sysdba -password "$ISC_PASSWORD" -modify sysdba -pw masterkey
fi
mkdir -p /var/lib/firebird/2.5/data
chown firebird:firebird /var/lib/firebird/2.5/data
