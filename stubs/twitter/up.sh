# Sourced by start.sh and tests/run.sh: starts the Twitter stand-in (stopped when the script
# exits) and points the library, the update check's proxy and Mono's paths at it.
port=${TWITTER_STUB_PORT:-8790}
python3 stubs/twitter/server.py --port "$port" > "${TMPDIR:-/tmp}/twitter-stub.log" 2>&1 &
server=$!
trap 'kill $server' EXIT
for _ in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
export RENLAREL_TWITTER_BASE_URL=http://127.0.0.1:$port http_proxy=http://127.0.0.1:$port MONO_IOMAP=all
