#!/usr/bin/env bash
# Builds the program and runs all tests under Mono; windows need an X display (xvfb-run -a ./test.sh).
set -eo pipefail
cd "$(dirname "$0")"
dotnet build Grasshopper.slnx -v q -nologo
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48)
# Settings the tests store go to a folder of their own, not the user's.
export XDG_CONFIG_HOME="$(mktemp -d)"
# The Mantis plug-in's hidden browser uses the engine stand-in in stubs/.
export MONO_BROWSER_ENGINE=webkit
log="$XDG_CONFIG_HOME/tests.log"
status=0
mono "$runner/xunit.console.exe" bin/Grasshopper.Tests.dll -noshadow -parallel none "$@" | tee "$log" || status=$?
# The summary again as "N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
	while read total errors failed skipped; do echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"; done
exit $status
