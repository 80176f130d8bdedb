#!/usr/bin/env bash
# Builds the solution and runs every test assembly under tests/ with xunit's console runner on Mono.
# Prints the closing line "N passed, N failed" and exits non-zero when a build step or a test fails.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
export LANG="${LANG:-C.UTF-8}"   # the WinPE logs hold Japanese text
dotnet build DPM.sln -nologo -v q -clp:ErrorsOnly || exit 1
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
rm -rf TestResults && mkdir -p TestResults
status=0
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  # A runner that hangs (Mono can hang unloading a test domain) is stopped, and counts as failed.
  timeout -k 30 900 mono "$runner" "$dll" -noshadow -xml "TestResults/$name.xml" || { echo "$name: runner failed or timed out (rc $?)"; status=1; }
done
python3 - <<'PY'
import glob, xml.etree.ElementTree as ET
p = f = 0
for x in glob.glob("TestResults/*.xml"):
    for a in ET.parse(x).getroot().iter("assembly"):
        p += int(a.get("passed", 0)); f += int(a.get("failed", 0)) + int(a.get("errors", 0))
print(f"{p} passed, {f} failed")
PY
exit $status
