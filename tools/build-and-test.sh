#!/usr/bin/env bash
# Builds the whole solution into bin/ and runs every test under Mono and Xvfb (see README.md), each area of
# tests/ (namespace Tests.<Area>) in a runner process and X display of its own, so that a crash of Mono's
# WinForms in one area cannot take the others with it. The last line it prints is the summary of all areas:
# "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build LORRIRIA.sln -nologo -v:q -clp:ErrorsOnly || exit 1
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
cd bin
rm -f test-*.xml
status=0
for area in $(cd ../tests && ls -d */ | tr -d / | grep -v -x -e Common -e 'obj.*'); do
	echo "== $area"
	MONO_IOMAP=all LD_PRELOAD="$PWD/libptyshim.so" timeout 1200 xvfb-run -a -s "-screen 0 1280x1024x24" \
		mono "$runner" Tests.dll -parallel none -noshadow -namespace "Tests.$area" -xml "test-$area.xml" || status=1
done
python3 - <<'PY'
import glob, xml.etree.ElementTree as ET
passed = failed = skipped = 0
for name in sorted(glob.glob("test-*.xml")):
    try:
        a = ET.parse(name).getroot().find("assembly")
        f = int(a.get("failed")) + int(a.get("errors", 0))
        passed += int(a.get("total")) - f - int(a.get("skipped"))
        failed += f
        skipped += int(a.get("skipped"))
    except Exception:
        failed += 1  # an area whose runner died wrote no result
areas = len([d for d in glob.glob("../tests/*/") if not d.rstrip("/").split("/")[-1].startswith(("Common", "obj"))])
failed += areas - len(glob.glob("test-*.xml"))
print(f"{passed} passed, {failed} failed" + (f", {skipped} skipped" if skipped else ""))
PY
exit $status
