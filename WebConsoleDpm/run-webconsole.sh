#!/usr/bin/env bash
# Starts the web console: the management-server stand-in (stubs/DpmServer) on 127.0.0.1:26500, the
# port WebConsoleDpm/web/App_Data/ManagerDb.xml names, then the ASP.NET host on
# 127.0.0.1:$WEBCONSOLE_PORT (default 8080) serving WebConsoleDpm/web. Builds first when a
# program is missing. Ctrl+C stops both.
#
# The host: xsp4 4.2 (Debian's mono-xsp4) does not start on Mono 6.8 (its Mono.WebServer.XSP needs
# TLS types that Mono.Security no longer has), so stubs/WebHost, which takes xsp4's options, serves
# the folder through System.Web the same way. WEBCONSOLE_HOST names another host command.
#
# Environment: WEBCONSOLE_PORT (8080), DPMSERVER_DATA (the stand-in's data file, default its own
# dpmserver.xml), DPMSERVER_SAVE (file the stand-in writes its store back to; default none).
set -euo pipefail
cd "$(dirname "$0")/.."
root=WebConsoleDpm/web
port=${WEBCONSOLE_PORT:-8080}
server=stubs/DpmServer/bin/Debug/net48/DpmServer.exe
host=stubs/WebHost/bin/Debug/net48/WebHost.exe

command -v mono >/dev/null || { echo "mono is missing: apt-get install mono-complete" >&2; exit 1; }
if [ ! -f "$root/bin/WebConsoleDpm.dll" ] || [ ! -f "$server" ]; then
  dotnet build DPM.sln -nologo -v q -clp:ErrorsOnly
fi
if [ -z "${WEBCONSOLE_HOST:-}" ] && [ ! -f "$host" ]; then
  dotnet build stubs/WebHost/WebHost.csproj -nologo -v q -clp:ErrorsOnly
fi
export MONO_IOMAP=all

args=(--port 26500)
[ -n "${DPMSERVER_DATA:-}" ] && args+=(--data "$DPMSERVER_DATA")
[ -n "${DPMSERVER_SAVE:-}" ] && args+=(--save "$DPMSERVER_SAVE")
mono "$server" "${args[@]}" &
server_pid=$!
${WEBCONSOLE_HOST:-mono $host} --address 127.0.0.1 --port "$port" --root "$root" --nonstop &
host_pid=$!
trap 'kill $host_pid $server_pid 2>/dev/null || true' EXIT INT TERM
echo "Web console: http://127.0.0.1:$port/Login.aspx (builtin account admin / admin)"
wait $host_pid
