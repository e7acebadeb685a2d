#!/bin/bash
# Builds the solution and runs every test under Mono and Xvfb; ends with "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
dotnet build AdamNET.sln -nologo -v q -clp:ErrorsOnly || exit 1
# The tests start from the simulated registry's seed.
rm -f tests/bin/Debug/net48/Registry.saved.reg
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
out=$(mktemp)
timeout 1800 xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Tests.dll -noshadow -noappdomain 2>&1 | tee "$out"
status=${PIPESTATUS[0]}
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$out" | tail -1 | tr -dc '0-9,' )
IFS=, read -r total errors failed skipped <<< "$summary"
echo "$(( ${total:-0} - ${errors:-0} - ${failed:-0} - ${skipped:-0} )) passed, $(( ${errors:-0} + ${failed:-0} )) failed"
rm -f "$out"
[ -n "$summary" ] && exit $status || exit 1
