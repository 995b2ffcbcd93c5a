#!/usr/bin/env bash
# Builds the solution and runs every test of tests/ with the xunit console runner under Mono.
# Tests that make controls need an X display (DISPLAY). Ends with the line "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
dotnet build VGXLOADER.sln -nologo -v q || exit 1
# The runner sits beside the tests so that the program finds its shipped data next to it.
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cp "$packages"/xunit.runner.console/2.9.3/tools/net48/* tests/bin/Debug/net48/
out=$(MONO_IOMAP=all mono tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/VGXLOADER.Tests.dll 2>&1)
rc=$?
echo "$out"
totals=$(echo "$out" | sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' | tail -n 1)
read -r total errors failed skipped <<< "${totals:-0 1 0 0}"
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
exit $rc
