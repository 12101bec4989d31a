#!/usr/bin/env bash
# Starts the Twitter stand-in and TVitcher under Mono with the stand-in T2V engine beside it.
# The engine's log ($T2V_LOG_DIR/T2vCoreEngine.log) shows what the program made it play.
set -euo pipefail
cd "$(dirname "$0")"
. stubs/twitter/up.sh
export T2V_LOG_DIR=${T2V_LOG_DIR:-${TMPDIR:-/tmp}}
# Reset and a design change restart TVitcher (Application.Restart): the new mono stays in this
# process group, so the stand-in and the display stay up until no TVitcher of the group runs.
export start_group=$(ps -o pgid= $$ | tr -d ' ')
run='mono TVitcher/bin/Debug/net48/TVitcher.exe
while pgrep -g "$start_group" -f "^[^ ]*mono [^ ]*TVitcher[.]exe" > /dev/null; do sleep 1; done'
if [ -z "${DISPLAY:-}" ]; then xvfb-run -a -s "-screen 0 1024x768x24" bash -c "$run"; else bash -c "$run"; fi
