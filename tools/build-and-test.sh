#!/usr/bin/env bash
# Builds the whole solution into bin/ and runs every test under Mono and Xvfb (see README.md).
# The last line it prints is the runner's summary: "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build LORRIRIA.sln -nologo -v:q -clp:ErrorsOnly || exit 1
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
cd bin
MONO_IOMAP=all LD_PRELOAD="$PWD/libptyshim.so" timeout 3600 xvfb-run -a -s "-screen 0 1280x1024x24" \
	mono "$runner" Tests.dll -parallel none -noshadow -xml ../bin/test-results.xml | tee ../bin/test-output.txt
status=${PIPESTATUS[0]}
python3 - <<'PY'
import xml.etree.ElementTree as ET
try:
    a = ET.parse("../bin/test-results.xml").getroot().find("assembly")
    total, failed, skipped = int(a.get("total")), int(a.get("failed")) + int(a.get("errors", 0)), int(a.get("skipped"))
    print(f"{total - failed - skipped} passed, {failed} failed" + (f", {skipped} skipped" if skipped else ""))
except Exception as e:
    print("0 passed, 1 failed")
PY
exit $status
