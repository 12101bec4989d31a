#!/usr/bin/env bash
# Builds everything, starts the Twitter stand-in and runs all the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")/.."
./build.sh
port=${TWITTER_STUB_PORT:-8790}
python3 stubs/twitter/server.py --port "$port" > /tmp/twitter-stub.log 2>&1 &
server=$!
trap 'kill $server' EXIT
for _ in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
export RENLAREL_TWITTER_BASE_URL=http://127.0.0.1:$port MONO_IOMAP=all
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
run="mono $runner tests/bin/Debug/net48/Tests.dll -parallel none -noshadow"
if [ -z "${DISPLAY:-}" ]; then xvfb-run -a $run; else $run; fi
