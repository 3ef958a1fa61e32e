#!/usr/bin/env bash
# Builds Program.sln and runs every xunit test under mono inside xvfb-run.
# Ends with the line "N passed, N failed"; exits non-zero on a build or test failure.
set -u
cd "$(dirname "$0")"
. ./scripts/setup.sh

dotnet build Program.sln -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }

RUNNER=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48*/xunit.console.exe 2>/dev/null | head -1)
[ -z "$RUNNER" ] && RUNNER=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net4*/xunit.console.exe | tail -1)
LOG=$(mktemp)
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$RUNNER" bin/Program.Tests.dll -noshadow -parallel none "$@" 2>&1 | tee "$LOG"
status=${PIPESTATUS[0]}
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$LOG" | tail -1)
rm -f "$LOG"
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ]
