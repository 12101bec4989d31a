#!/usr/bin/env bash
# Starts the Twitter stand-in and TVitcher under Mono with the stand-in T2V engine beside it.
# The engine's log ($T2V_LOG_DIR/T2vCoreEngine.log) shows what the program made it play.
set -euo pipefail
cd "$(dirname "$0")"
port=${TWITTER_STUB_PORT:-8790}
python3 stubs/twitter/server.py --port "$port" &
server=$!
trap 'kill $server' EXIT
for _ in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
export RENLAREL_TWITTER_BASE_URL=http://127.0.0.1:$port http_proxy=http://127.0.0.1:$port MONO_IOMAP=all
export T2V_LOG_DIR=${T2V_LOG_DIR:-${TMPDIR:-/tmp}}
run="mono 004_TVitcher/bin/Debug/net48/TVitcher.exe"
if [ -z "${DISPLAY:-}" ]; then xvfb-run -a -s "-screen 0 1024x768x24" $run; else $run; fi
