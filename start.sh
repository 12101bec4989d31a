#!/usr/bin/env bash
# Starts the Twitter stand-in and TVitcher under Mono with the stand-in T2V engine beside it.
# The engine's log ($T2V_LOG_DIR/T2vCoreEngine.log) shows what the program made it play.
set -euo pipefail
cd "$(dirname "$0")"
. stubs/twitter/up.sh
export T2V_LOG_DIR=${T2V_LOG_DIR:-${TMPDIR:-/tmp}}
run="mono 004_TVitcher/bin/Debug/net48/TVitcher.exe"
if [ -z "${DISPLAY:-}" ]; then xvfb-run -a -s "-screen 0 1024x768x24" $run; else $run; fi
