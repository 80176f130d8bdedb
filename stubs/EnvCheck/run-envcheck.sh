#!/usr/bin/env bash
# Start script of DPMEnvCheck on Linux/Mono with its stand-ins. It prepares
# everything the checks read, then runs `mono DPMEnvCheck.exe` in the run folder:
#   - the run folder ($ENVCHECK_RUN_DIR, default /tmp/dpmenvcheck) gets DPMEnvCheck.exe with the
#     ServiceController stand-in, EnvCheckSetting.ini, modules/GetDHCPServerIP.exe (stand-in),
#     the description files of the stand-ins (netsh.conf, dhcp-probe.txt, services.list) and
#     mtftpd/port.ini; the report is written to <run folder>/EnvReport/<time>/DPMEnvCheck.txt;
#   - cmd.exe (netsh stand-in, stubs/NetshCmd) is put first on PATH;
#   - Mono's registry (MONO_REGISTRY_PATH=<run folder>/registry) gets the management server's
#     values: installed services, DB settings (PostgreSQL on 127.0.0.1), HomeDir of the
#     dbconvert.exe stand-in (stubs/DbConvert), BASE_DIR of port.ini, DHCP mode values;
#   - PostgreSQL is started if it is not running (it listens on localhost only), and the role,
#     database and client tables of stubs/EnvCheck/clients.sql are (re)created;
#   - the ODBC data source DPM (PostgreSQL Unicode driver) is written to <run folder>/odbc.ini
#     and named by ODBCINI;
#   - the managed-machine stand-in (stubs/ManagedClient) listens on 127.0.0.1 at the
#     ShutdownReboot port ($ENVCHECK_CLIENT_PORT, default 56020) while the program runs.
# Only loopback addresses are used. Needs root (PostgreSQL is administered as user postgres) and
# the Debian packages mono-complete, postgresql, unixodbc, odbc-postgresql.
# Other settings: ENVCHECK_BIN (folder of the built DPMEnvCheck.exe; default its build output),
# ENVCHECK_DATA_DIR (folder of the description files; default this script's folder).
set -eu

here=$(cd "$(dirname "$0")" && pwd)
repo=$(cd "$here/../.." && pwd)
data="${ENVCHECK_DATA_DIR:-$here}"
run="${ENVCHECK_RUN_DIR:-/tmp/dpmenvcheck}"
client_port="${ENVCHECK_CLIENT_PORT:-56020}"
db_name=dpmenv
db_user=dpmenv
db_password=EnvCheck-Pw1

find_built() { # <project folder> <file>: the first build output holding the file
    local f
    for f in "$1"/bin/Debug/net48/"$2" "$1"/bin/Release/net48/"$2"; do
        [ -f "$f" ] && { dirname "$f"; return 0; }
    done
    return 1
}

# --- programs -----------------------------------------------------------------------------
bin="${ENVCHECK_BIN:-}"
if [ -z "$bin" ]; then
    bin=$(find_built "$repo/DPMEnvCheck" DPMEnvCheck.exe) || {
        dotnet build -nologo -v q "$repo/DPMEnvCheck/DPMEnvCheck.csproj" >&2
        bin=$(find_built "$repo/DPMEnvCheck" DPMEnvCheck.exe); }
fi
listener_bin=$(find_built "$repo/stubs/ManagedClient" ManagedClient.exe) || {
    dotnet build -nologo -v q "$repo/stubs/ManagedClient/ManagedClient.csproj" >&2
    listener_bin=$(find_built "$repo/stubs/ManagedClient" ManagedClient.exe); }
chmod +x "$repo/stubs/NetshCmd/cmd.exe" "$repo/stubs/GetDHCPServerIP/GetDHCPServerIP.exe" \
         "$repo/stubs/DbConvert/dbconvert.exe"

# --- run folder -------------------------------------------------------------------------------
mkdir -p "$run"
rm -rf "$run/registry" "$run/modules" "$run/mtftpd"
mkdir -p "$run/modules" "$run/mtftpd"
cp "$bin/DPMEnvCheck.exe" "$run/"
[ -f "$bin/System.ServiceProcess.dll" ] && cp "$bin/System.ServiceProcess.dll" "$run/"
cp "$data/EnvCheckSetting.ini" "$data/netsh.conf" "$data/dhcp-probe.txt" "$data/services.list" "$run/"
cp "$repo/stubs/GetDHCPServerIP/GetDHCPServerIP.exe" "$run/modules/"

# --- PostgreSQL (localhost only) ----------------------------------------------------------------
cluster=$(pg_lsclusters --no-header 2>/dev/null | head -n 1 || true)
if [ -z "$cluster" ]; then
    pg_version=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
    pg_createcluster "$pg_version" main >/dev/null
    cluster=$(pg_lsclusters --no-header | head -n 1)
fi
read -r pg_version pg_cluster pg_port pg_status _ <<< "$cluster"
if [ "$pg_status" != "online" ]; then
    pg_ctlcluster "$pg_version" "$pg_cluster" start
fi
as_postgres() { (cd /tmp && runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 -p "$pg_port" -d postgres "$@"); }
as_postgres -c "DO \$\$ BEGIN
    IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = '$db_user') THEN
        CREATE ROLE $db_user LOGIN PASSWORD '$db_password';
    ELSE
        ALTER ROLE $db_user LOGIN PASSWORD '$db_password';
    END IF; END \$\$;"
if [ "$(as_postgres -tA -c "SELECT 1 FROM pg_database WHERE datname = '$db_name'")" != "1" ]; then
    as_postgres -c "CREATE DATABASE $db_name OWNER $db_user"
fi
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD="$db_password" psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$pg_port" -U "$db_user" \
    -d "$db_name" -f "$data/clients.sql" >/dev/null

# --- ODBC data source DPM -------------------------------------------------------------------------
if odbcinst -q -d 2>/dev/null | grep -q '^\[PostgreSQL Unicode\]$'; then
    odbc_driver="PostgreSQL Unicode"
else
    odbc_driver=$(ls /usr/lib/*/odbc/psqlodbcw.so 2>/dev/null | head -n 1)
fi
cat > "$run/odbc.ini" <<INI
[DPM]
Description = Deployment Manager database (stand-in)
Driver = $odbc_driver
Servername = 127.0.0.1
Port = $pg_port
Database = $db_name
INI

# --- port.ini ---------------------------------------------------------------------------------------
cat > "$run/mtftpd/port.ini" <<INI
# Ports of the management server's services
RemoteDBServer=1433
PostgreSQL=$pg_port
ShutdownReboot=$client_port
INI

# --- registry (Mono's registry under MONO_REGISTRY_PATH) ---------------------------------------
xml() { local s="$1"; s="${s//&/&amp;}"; s="${s//</&lt;}"; printf '%s' "${s//>/&gt;}"; }
reg_key() { # <key path below LocalMachine, lowercase> then name:type:value ...
    local dir="$run/registry/LocalMachine/$1"; shift
    mkdir -p "$dir"
    {
        echo "<values>"
        local v name type value
        for v in "$@"; do
            name="${v%%:*}"; v="${v#*:}"; type="${v%%:*}"; value="${v#*:}"
            printf '<value name="%s"\ntype="%s">%s</value>\n' "$name" "$type" "$(xml "$value")"
        done
        echo "</values>"
    } > "$dir/values.xml"
}
reg_key software/caltetix/deploymentmanager \
    "InstalledServices:string:pxesvc,pxemtftp,ftsvc,schwatch,rupdssvc,depssvc,bkressvc" \
    "DHCPServerLessMode:string:0" \
    "ServerIpAddress:string:127.0.0.1" \
    "DBSrvIPAddress:string:127.0.0.1" \
    "DBSrvRemoteInsName:string:" \
    "DBSrvUsername:string:$db_user" \
    "DBSrvPassword:string:$db_password" \
    "DBSrvRemoteFlag:int:2" \
    "DBSrvWindowsAuthentication:int:0" \
    "HomeDir:string:$repo/stubs/DbConvert"
reg_key software/caltetix/deploymentmanager/pxe/proxydhcp "UseDHCPPort:int:0"
reg_key software/caltetix/deploymentmanager/pxe/mtftpd "BASE_DIR:string:$run/mtftpd"

# --- managed machine: listener on 127.0.0.1 -------------------------------------------------------
if [ -f "$run/managed-client.pid" ]; then   # one left by an interrupted earlier run of this script
    old=$(cat "$run/managed-client.pid")
    if grep -q ManagedClient "/proc/$old/cmdline" 2>/dev/null; then kill "$old" 2>/dev/null || true; fi
    rm -f "$run/managed-client.pid"
fi
: > "$run/managed-client.log"
mono "$listener_bin/ManagedClient.exe" 127.0.0.1 "$client_port" "$run/managed-client.log" &
listener_pid=$!
echo "$listener_pid" > "$run/managed-client.pid"
stop_listener() { kill "$listener_pid" 2>/dev/null || true; rm -f "$run/managed-client.pid"; }
trap stop_listener EXIT
for _ in $(seq 100); do
    grep -q '^listening' "$run/managed-client.log" && break
    kill -0 "$listener_pid" 2>/dev/null || { echo "managed-client stand-in did not start" >&2; exit 1; }
    sleep 0.1
done

# --- run ---------------------------------------------------------------------------------------------
cd "$run"
export PATH="$repo/stubs/NetshCmd:$PATH"
export MONO_REGISTRY_PATH="$run/registry"
export ODBCINI="$run/odbc.ini"
export SERVICECONTROLLER_STATE_FILE="$run/services.list"
export NETSH_CONFIG="$run/netsh.conf"
export DHCP_PROBE_FILE="$run/dhcp-probe.txt"
export MONO_IOMAP=all
mono DPMEnvCheck.exe
