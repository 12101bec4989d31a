#!/usr/bin/env bash
# Builds everything, starts the Twitter stand-in and runs all the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")/.."
./build.sh
. stubs/twitter/up.sh
# TVitcher finds its Datafiles and text rules beside the running exe, so the runner runs from the tests' folder
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/* tests/bin/Debug/net48/
# the settings TVitcher keeps in the current user's registry go to a home of the tests' own
export HOME=$(mktemp -d) T2V_LOG_DIR=$(mktemp -d)
run="mono tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/Tests.dll -parallel none -noshadow"
if [ -z "${DISPLAY:-}" ]; then xvfb-run -a $run; else $run; fi
