#!/usr/bin/env bash
# The test command: starts the stand-ins on a database of the tests' own (stubs/start.sh --test,
# made anew; App.config here points at it), builds the tests and runs them under Mono with
# xunit's console runner, on the current display or under Xvfb.
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
AYURVEDA_GATEWAY_LOG="$top/run/tests-gateway.log" bash "$top/stubs/start.sh" --test
dotnet build -v q -nologo "$top/tests/AYURVEDA.Tests/AYURVEDA.Tests.csproj" -o "$top/run/testbin" >/dev/null
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
display=()
[ -n "${DISPLAY:-}" ] || display=(xvfb-run -a -s "-screen 0 1280x1024x24")
cd "$top/run"
status=0
"${display[@]}" mono "$runner" "$top/run/testbin/AYURVEDA.Tests.dll" -noshadow -parallel none "$@" 2>&1 | tee "$top/run/tests.log" || status=$?
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$top/run/tests.log" |
  { read -r total errors failed skipped && echo "tests: $((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"; }
exit $status
