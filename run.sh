#!/usr/bin/env bash
# Builds and starts Grasshopper under Mono (xvfb-run -a ./run.sh where there is no display).
set -e
cd "$(dirname "$0")"
dotnet build Grasshopper.slnx -v q -nologo > /dev/null
# The hidden browser of the Mantis plug-in uses the engine stand-in in stubs/ (mono-webkit).
export MONO_BROWSER_ENGINE=webkit
exec mono bin/Grasshopper.exe "$@"
